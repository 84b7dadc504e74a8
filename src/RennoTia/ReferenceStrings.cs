using System;
using System.IO;
using System.Windows.Forms;

namespace RennoTia
{
    /// <summary>
    /// Names and locations used by the updater
    /// </summary>
    static class ReferenceStrings
    {
        /// <summary>
        /// File name of the running executable
        /// </summary>
        public static string EXE_NAME => Path.GetFileName(Application.ExecutablePath);

        /// <summary>
        /// Install folder the updater copies itself into and runs from (environment variable TELLENIX_FOLDER)
        /// </summary>
        public static string EXE_FOLDER => Environment.GetEnvironmentVariable("TELLENIX_FOLDER") ?? @"C:\Program Files\TelleNix";

        /// <summary>
        /// Git installation run by the updater (environment variable TELLENIX_GIT)
        /// </summary>
        public static string GIT_DIR => Environment.GetEnvironmentVariable("TELLENIX_GIT") ?? @"C:\Program Files\Git";

        /// <summary>
        /// The git program, named without ".exe" so that one path runs on every system
        /// </summary>
        public static string GIT_EXE => Path.Combine(GIT_DIR, "bin", "git");

        /// <summary>
        /// Home folder git runs with: the user's profile
        /// </summary>
        public static string HOME => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        /// <summary>
        /// The product list in the install folder: one product a line, "name|folder|url"
        /// </summary>
        public static string PRODUCT_LIST => Path.Combine(EXE_FOLDER, "products.txt");
    }
}
