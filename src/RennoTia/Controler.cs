using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace RennoTia
{
    /// <summary>
    /// Creates the installed products from the product list and performs the UI's actions on them
    /// </summary>
    class Controler : UserInterface.ControlerInterface
    {
        List<Products.ProductInterface> products = new List<Products.ProductInterface>();


        /// <summary>
        /// Creates each installed product of the product list, configuring new ones when online
        /// </summary>
        /// <param name="loading">Window showing the progress</param>
        public Controler(UserInterface.Loading loading)
        {
            foreach (string line in File.ReadAllLines(ReferenceStrings.PRODUCT_LIST))
            {
                //name|folder|url
                string[] fields = line.Split('|');
                string folder = Path.Combine(ReferenceStrings.EXE_FOLDER, fields[1]) + Path.DirectorySeparatorChar;
                if (!Directory.Exists(folder))
                {
                    continue;
                }

                Products.ProductInterface product = new Products.RennoTia(this, fields[0],
                    new VersionControl.GitRepository(folder, fields[2], CheckConnectivity(), fields[0], loading));
                if (product.isSetup())
                {
                    products.Add(product);
                }
            }
        }

        public bool UpdateVersionInformation()
        {
            bool result = true;
            for (int i = 0; i < products.Count; i++)
            {
                result &= UpdateVersionInformation(i);
            }
            return result;
        }

        public bool UpdateVersionInformation(int product_id)
        {
            return products[product_id].UpdateVersionInformation() == 0;
        }

        public string[] GetProducts()
        {
            return products.Select(p => p.GetName()).ToArray();
        }

        public string[] GetInstalledVersions()
        {
            return products.Select(p => p.GetInstalledVersion()).ToArray();
        }

        public string[] GetAvailableVersions()
        {
            return products.Select(p => p.GetAvailableVersion()).ToArray();
        }

        public bool UpdateAll()
        {
            return UpdateList(products.Select(p => true).ToArray()).All(updated => updated);
        }

        public bool[] UpdateList(bool[] productsToUpdate)
        {
            bool[] updated = new bool[products.Count];
            for (int i = 0; i < products.Count; i++)
            {
                updated[i] = productsToUpdate[i] && products[i].Update() == 0;
            }
            return updated;
        }

        public bool CheckConnectivity()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
        }
    }
}
