namespace RennoTia.Products
{
    class RennoTia : ProductInterface
    {
        VersionControl.VersionControlInterface repository;
        string name;
        UserInterface.ControlerInterface controler;


        /// <summary>
        /// Generic Constructor for Products
        /// </summary>
        /// <param name="c">UI</param>
        /// <param name="_name">Product Name</param>
        /// <param name="repo">Repository Interface</param>
        public RennoTia(UserInterface.ControlerInterface c, string _name, VersionControl.VersionControlInterface repo)
        {
            controler = c;
            name = _name;
            repository = repo;
        }

        public bool isSetup()
        {
            return repository.isSetup();
        }

        public int UpdateVersionInformation()
        {
            return repository.fetch();
        }


        public string GetName()
        {
            return this.name;
        }

        public string GetInstalledVersion()
        {
            return repository.GetCurrentVersion();
        }

        public string GetAvailableVersion()
        {
            return repository.GetAvailableVersion();
        }



        public int Update()
        {
            repository.Update();
            return 0;
        }
    }
}
