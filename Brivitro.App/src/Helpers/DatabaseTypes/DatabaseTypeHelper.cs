/*
 * Returns the import icon for a database type given as a string, via the type enum and the
 * database support object from the factory.
 */
using Brivitro.App.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.DatabaseTypes
{
    public static class DatabaseTypeHelper
    {
        public static System.Drawing.Image GetIcon(string type)
        {
            return Brivitro.App.Data.MetadataServer.DatabaseTypes.GetTypeImageForImport(DatabaseSupportFactory.GetDatabaseSupport(SharedDatabaseTypeEnum.StringToType(type), false));
        }
    }
}
