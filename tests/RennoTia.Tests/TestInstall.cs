using System;
using System.Diagnostics;
using System.IO;
using Xunit;

//GitRepository changes the process's current directory
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RennoTia.Tests
{
    /// <summary>
    /// A temporary install folder whose products' remotes are local bare repositories
    /// </summary>
    class TestInstall : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly string Folder;


        /// <summary>
        /// Creates the install folder and points the updater's settings at it
        /// </summary>
        public TestInstall()
        {
            Folder = Path.Combine(Root, "install");
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("TELLENIX_FOLDER", Folder);
            Environment.SetEnvironmentVariable("TELLENIX_GIT", "/usr");
        }

        /// <summary>
        /// Lists a product whose remote holds "name 1.0", installing its files unless told otherwise
        /// </summary>
        public void AddProduct(string name, bool installed = true)
        {
            Git(Root, "init -q --bare " + name + ".git");
            Git(Root, "clone -q " + name + ".git " + name + ".work");
            Commit(name, name + " 1.0");
            if (installed)
            {
                Directory.CreateDirectory(Path.Combine(Folder, name));
                File.WriteAllText(Path.Combine(Folder, name, "version.txt"), name + " 1.0");
            }
            File.AppendAllText(Path.Combine(Folder, "products.txt"),
                name + "|" + name + "|" + Path.Combine(Root, name + ".git") + Environment.NewLine);
        }

        /// <summary>
        /// Pushes a new version of the product to its remote
        /// </summary>
        public void Commit(string name, string version)
        {
            string work = Path.Combine(Root, name + ".work");
            File.WriteAllText(Path.Combine(work, "version.txt"), version);
            Git(work, "add -A");
            Git(work, "-c user.name=Test -c user.email=test@example.com commit -q -m \"" + version + "\"");
            Git(work, "push -q origin HEAD:master");
        }

        /// <summary>
        /// The installed file of the product
        /// </summary>
        public string InstalledFile(string name)
        {
            return File.ReadAllText(Path.Combine(Folder, name, "version.txt"));
        }

        private static void Git(string folder, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("git", arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            Process git = Process.Start(start);
            git.WaitForExit();
            Assert.Equal(0, git.ExitCode);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GIT_CONFIG_COUNT", null);
            Directory.Delete(Root, true);
        }
    }
}
