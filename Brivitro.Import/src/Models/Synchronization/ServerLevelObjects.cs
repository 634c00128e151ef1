/*
 * An import schema entry built with the ServerLevelObjects kind, so its SortPosition is 1 unless
 * that kind is changed later.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Models.Synchronization
{
    public class ServerLevelObjects : ImportSchema
    {
        public ServerLevelObjects(string schemaName, FilterObjectTypeEnum.FilterObjectType[] filterObjectTypes) : base(schemaName, filterObjectTypes, Synchronization.SchemaImportObjectType.ServerLevelObjects)
        {
        }
    }
}
