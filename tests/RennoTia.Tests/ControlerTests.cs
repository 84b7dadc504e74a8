using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RennoTia.UserInterface;
using Xunit;

namespace RennoTia.Tests
{
    public class ControlerTests
    {
        /// <summary>
        /// Starts on two configured products, then pushes version 2.0 of each to its remote
        /// </summary>
        private static Controler StartWithNewVersions(TestInstall install)
        {
            install.AddProduct("Scan");
            install.AddProduct("Viewer");
            Controler controler = new Controler(new Loading());
            install.Commit("Scan", "Scan 2.0");
            install.Commit("Viewer", "Viewer 2.0");
            return controler;
        }

        [Fact]
        public void ConfiguresNewlyInstalledProduct()
        {
            using (TestInstall install = new TestInstall())
            {
                //whatever branch the user's git names new repositories with
                Environment.SetEnvironmentVariable("GIT_CONFIG_COUNT", "1");
                Environment.SetEnvironmentVariable("GIT_CONFIG_KEY_0", "init.defaultBranch");
                Environment.SetEnvironmentVariable("GIT_CONFIG_VALUE_0", "main");
                install.AddProduct("Scan");
                Loading loading = new Loading();

                Controler controler = new Controler(loading);

                Assert.StartsWith("Configuring New Product Scan", loading.Controls[0].Text);
                Assert.Equal(new[] { "Scan" }, controler.GetProducts());
                Assert.Equal(new[] { "Scan 1.0" }, controler.GetInstalledVersions());
            }
        }

        [Fact]
        public async Task ConfiguresProductWhoseRemoteHasManyBranches()
        {
            using (TestInstall install = new TestInstall())
            {
                install.AddProduct("Scan");
                //git fetch names each new branch on its error stream, more than a pipe holds
                string remote = Path.Combine(install.Root, "Scan.git");
                string commit = File.ReadAllText(Path.Combine(remote, "refs", "heads", "master")).Trim();
                File.WriteAllLines(Path.Combine(remote, "packed-refs"),
                    Enumerable.Range(0, 2000).Select(i => commit + " refs/heads/branch" + i));

                Task<Controler> start = Task.Run(() => new Controler(new Loading()));

                Assert.Same(start, await Task.WhenAny(start, Task.Delay(TimeSpan.FromMinutes(1))));
                Assert.Equal(new[] { "Scan 1.0" }, (await start).GetInstalledVersions());
            }
        }

        [Fact]
        public void ClearsBrokenRepositoryAndLeavesOutMissingOrUnconfigurableProducts()
        {
            using (TestInstall install = new TestInstall())
            {
                install.AddProduct("Scan");
                install.AddProduct("Viewer", installed: false);
                //installed, but its remote does not exist
                Directory.CreateDirectory(Path.Combine(install.Folder, "Gone"));
                File.AppendAllText(Path.Combine(install.Folder, "products.txt"), "Gone|Gone|" + Path.Combine(install.Root, "Gone.git"));
                Directory.CreateDirectory(Path.Combine(install.Folder, "Scan", ".git"));
                File.WriteAllText(Path.Combine(install.Folder, "Scan", ".git", "HEAD"), "broken");

                Controler controler = new Controler(new Loading());

                Assert.Equal(new[] { "Scan" }, controler.GetProducts());
                Assert.Equal(new[] { "Scan 1.0" }, controler.GetInstalledVersions());
            }
        }

        [Fact]
        public void ListsConfiguredProductsWithVersions()
        {
            using (TestInstall install = new TestInstall())
            {
                install.AddProduct("Scan");
                install.AddProduct("Viewer");
                new Controler(new Loading());
                install.Commit("Viewer", "Viewer 2.0");
                Loading loading = new Loading();

                Controler controler = new Controler(loading);

                Assert.Equal("", loading.Controls[0].Text);
                Assert.Equal(new[] { "Scan", "Viewer" }, controler.GetProducts());
                Assert.Equal(new[] { "Scan 1.0", "Viewer 1.0" }, controler.GetInstalledVersions());
                Assert.Equal(new[] { "Scan 1.0", "Viewer 1.0" }, controler.GetAvailableVersions());
            }
        }

        [Fact]
        public void ChecksForUpdatesOfOneProductAndOfAll()
        {
            using (TestInstall install = new TestInstall())
            {
                Controler controler = StartWithNewVersions(install);

                Assert.True(controler.UpdateVersionInformation(1));
                Assert.Equal(new[] { "Scan 1.0", "Viewer 2.0" }, controler.GetAvailableVersions());

                Assert.True(controler.UpdateVersionInformation());
                Assert.Equal(new[] { "Scan 2.0", "Viewer 2.0" }, controler.GetAvailableVersions());
                Assert.Equal(new[] { "Scan 1.0", "Viewer 1.0" }, controler.GetInstalledVersions());
            }
        }

        [Fact]
        public void UpdatesOnlySelectedProducts()
        {
            using (TestInstall install = new TestInstall())
            {
                Controler controler = StartWithNewVersions(install);
                controler.UpdateVersionInformation();

                Assert.Equal(new[] { false, true }, controler.UpdateList(new[] { false, true }));

                Assert.Equal(new[] { "Scan 1.0", "Viewer 2.0" }, controler.GetInstalledVersions());
                Assert.Equal("Scan 1.0", install.InstalledFile("Scan"));
                Assert.Equal("Viewer 2.0", install.InstalledFile("Viewer"));
            }
        }

        [Fact]
        public void UpdatesAllProducts()
        {
            using (TestInstall install = new TestInstall())
            {
                Controler controler = StartWithNewVersions(install);
                controler.UpdateVersionInformation();

                Assert.True(controler.UpdateAll());

                Assert.Equal(new[] { "Scan 2.0", "Viewer 2.0" }, controler.GetInstalledVersions());
            }
        }
    }
}
