using System.Resources;

namespace Brivitro.App.Helpers.Resources
{
    using Brivitro.Resources;

    /// <summary>
    /// Gives access to the default and dark resource sets.
    /// </summary>
    public class ResourcesHelper
    {
        public static ResourceManager GetResourceManager()
        {
            return Resources.ResourceManager;
        }

        /// <summary>
        /// Returns the manager for the dark resource set.
        /// </summary>
        public static ResourceManager GetResourceManagerVsDark()
        {
            return ResourcesVsDark.ResourceManager;
        }
    }
}
