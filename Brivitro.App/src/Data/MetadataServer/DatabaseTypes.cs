using System.Drawing;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;

namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// Pictures of the source types as the import lists show them.
    /// </summary>
    public static class DatabaseTypes
    {
        /// <summary>
        /// The source type's icon; null when there is no support for the type.
        /// </summary>
        public static Image GetTypeImageForImport(IDatabaseSupport databaseSupport)
        {
            return databaseSupport?.TypeImage;
        }
    }
}
