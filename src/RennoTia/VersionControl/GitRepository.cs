using System;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;


namespace RennoTia.VersionControl
{
    /// <summary>
    /// Class To Interface with A Git Repository
    /// </summary>
    class GitRepository : VersionControlInterface
    {
        //Location ( Directory of product and the .git directory) of the repository

        private string location;
        private bool setup;


        /// <summary>
        /// Constructor for a repository of version control
        /// </summary>
        /// <param name="folder">directory of product</param>
        /// <param name="url">Url to the repository</param>
        public GitRepository(string folder, string url, bool setup_allowed, string name, UserInterface.Loading loading)
        {
            location = folder;
            setup = (GetCurrentVersion() != "");
            if(!setup && Directory.Exists(location + @".git"))
            {
                Directory.Delete(location + @".git",true);
            }
            if(setup_allowed && !setup)
            {
                loading.Status("Configuring New Product " + name + "This Make Take Some time...");
                setup = SetupRepo(folder, url);
            }
        }

        
        public bool isSetup()
        {
            return this.setup;
        }

        /// <summary>
        /// Sets up the Repository
        /// </summary>
        /// <param name="folder">The directory of the product</param>
        /// <param name="url">The url to the repository</param>
        /// <returns>bool: if the repository was correctly setup</returns>
        public bool SetupRepo(string folder, string url)
        {
            string old_cwd = Directory.GetCurrentDirectory();

            Directory.SetCurrentDirectory(folder);
            git_cmd("-c init.defaultBranch=master init");
            git_cmd("remote add origin \"" + url + "\"");
            git_cmd("fetch");
            git_cmd("branch master origin/master");
            git_cmd("reset --hard HEAD");

            Directory.SetCurrentDirectory(old_cwd);
            return (GetCurrentVersion() != "");
        }

        /// <summary>
        /// Executes git.exe (cmd line interface of git with the arguments command)
        /// </summary>
        /// <param name="command"></param>
        /// <returns>Array of resulting background streams ([0] = stdout, [1] = stderr)</returns>
        private string[] git_cmd(string command)
        {
            ProcessStartInfo procStartInfo = new ProcessStartInfo(ReferenceStrings.GIT_EXE);
            string[] results = new string[2];

            procStartInfo.Arguments = command;
            procStartInfo.RedirectStandardInput = true;
            procStartInfo.RedirectStandardOutput = true;
            procStartInfo.RedirectStandardError = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.CreateNoWindow = true;
            procStartInfo.EnvironmentVariables[@"HOME"] = ReferenceStrings.HOME;

            Process proc = Process.Start(procStartInfo);
            Task<string> stderr = proc.StandardError.ReadToEndAsync();
            results[0] = proc.StandardOutput.ReadToEnd();
            results[1] = stderr.Result;
            proc.WaitForExit();

            return results;
        }

        /// <summary>
        /// Fetches the most recent web version of the repo
        /// </summary>
        /// <returns>(int) always 0</returns>
        public int fetch()
        {
            string old_cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(location);
            

            git_cmd("fetch origin");

            

            Directory.SetCurrentDirectory(old_cwd);
            return 0;
        }

        /// <summary>
        /// Changes the currently checked out repository version to the most recent
        /// </summary>
        public void Update()
        {
            
            string old_cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(location);
            
            git_cmd("reset --hard origin/master");

            Directory.SetCurrentDirectory(old_cwd);
        }

        public bool Updateable()
        {
            bool updateable;

            string old_cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(location);

            updateable = (!GetCurrentVersion().Equals(GetAvailableVersion()));

            Directory.SetCurrentDirectory(old_cwd);

            return updateable;
        }

        public string GetCurrentVersion()
        {
            string result;
            string old_cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(location);

            result = git_cmd("show --pretty=%s HEAD")[0].Split("\n".ToCharArray())[0];

            Directory.SetCurrentDirectory(old_cwd);

            return result;
        }

        public string GetAvailableVersion()
        {
            string result;
            string old_cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(location);

            result = git_cmd("show --pretty=%s origin/master")[0].Split("\n".ToCharArray())[0];
            
            Directory.SetCurrentDirectory(old_cwd);

            return result;
        }
    }

}
