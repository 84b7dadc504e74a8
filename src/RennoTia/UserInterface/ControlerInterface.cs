using System.Linq;

namespace RennoTia.UserInterface
{
    /// <summary>
    /// Interface used by the UI to update and get details about all installed products
    /// </summary>
    interface ControlerInterface 
    {
        /// <summary>
        /// Updates the version information of all installed products
        /// </summary>
        bool UpdateVersionInformation();

        /// <summary>
        /// Updates the version information of one installed product
        /// </summary>
        bool UpdateVersionInformation(int product_id);

        /// <summary>
        /// Returns the names of all the products
        /// </summary>
        string[] GetProducts();

        /// <summary>
        /// Returns an array of the current checked out version for each product
        /// </summary>
        string[] GetInstalledVersions();

        /// <summary>
        /// Returns an array of the version available to all products
        /// </summary>
        string[] GetAvailableVersions();

        /// <summary>
        /// Updates all products to the most recent web version
        /// </summary>
        bool UpdateAll();

        /// <summary>
        /// Updates products from the list
        /// </summary>
        /// <param name="productsToUpdate">One flag per product, by product index</param>
        bool [] UpdateList(bool[] productsToUpdate);

        /// <summary>
        /// Checks to see if there is an internet connection
        /// </summary>
        bool CheckConnectivity();
    }
}
