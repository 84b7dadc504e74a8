using System;
using System.Linq;

namespace RennoTia.VersionControl
{
    ///<summary>
    ///Interface for a product folder with a version control repository
    ///</summary>
    interface VersionControlInterface
    {
        /// <summary>
        /// Determines wether or not the instance is a version controled git repository
        /// </summary>
        bool isSetup();
        /// <summary>
        /// Setup the Version Control System
        /// </summary>
        /// <param name="folder">Folder the Product is Located</param>
        /// <param name="url">The location of the repository to pull updates from the internet</param>
        bool SetupRepo(string folder, string url);

        /// <summary>
        /// Fetches the most recent version information into the repository (location created by SetupRepo())
        /// </summary>
        int fetch();

        /// <summary>
        /// Updates the files to the most recent version
        /// </summary>
        void Update();

        /// <summary>
        /// Checks to see if the current version differs from the available version
        /// </summary>
        bool Updateable();

        /// <summary>
        /// Returns the currently checked out version
        /// </summary>
        string GetCurrentVersion();


        string GetAvailableVersion();
    }
}
