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

        /// <summary>
        /// The image stored under the name in the resource set; null when there is none or the
        /// entry is not an image.
        /// </summary>
        public static System.Drawing.Image GetResourceImage(ResourceManager resourceManager, string resourceName)
        {
            return resourceManager?.GetObject(resourceName) as System.Drawing.Image;
        }
    }
}
