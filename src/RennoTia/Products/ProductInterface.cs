using System.Linq;

namespace RennoTia.Products
{
    /// <summary>
    /// Interface to a version-controled product
    /// </summary>
    interface ProductInterface 
    {
        /// <summary>
        /// Pulls latest version data from internet
        /// </summary>
        int UpdateVersionInformation();

        /// <summary>
        /// Returns the product name
        /// </summary>
        string GetName();

        /// <summary>
        /// Returns the currently installed version
        /// </summary>
        string GetInstalledVersion();

        /// <summary>
        /// Returns the most recent version
        /// </summary>
        /// Requires Update Check
        string GetAvailableVersion();

        /// <summary>
        /// Determines wether or not the instance is a version controled git repository
        /// </summary>
        bool isSetup();

        /// <summary>
        /// Perform the upgrade to the most recent version
        /// </summary>
        int Update();
    }
}
