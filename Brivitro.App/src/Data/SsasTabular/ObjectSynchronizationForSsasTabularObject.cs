/*
 * Builds the import record for one object of an Analysis Services tabular model. The runtime kind
 * of the metadata object decides whether it is imported as a view or a table and where its
 * description comes from. Type and subtype are then stored as strings before Initialize runs.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices.Tabular;

namespace Brivitro.App.Data.SsasTabular
{
    /// <summary>
    /// An object of an Analysis Services tabular model to import: a table of the model comes in as
    /// a table, a table of a perspective as a view.
    /// </summary>
    public class ObjectSynchronizationForSsasTabularObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForSsasTabularObject(NamedMetadataObject metadataObject, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = metadataObject.Name;
            Schema = string.Empty;
            SharedObjectTypeEnum.ObjectType type;
            switch (metadataObject)
            {
                // A perspective table takes the description of the model table it refers to, and
                // gets an empty description when that reference is null.
                case PerspectiveTable perspectiveTable:
                    type = SharedObjectTypeEnum.ObjectType.View;
                    Description = perspectiveTable.Table?.Description ?? string.Empty;
                    break;
                case Table table:
                    type = SharedObjectTypeEnum.ObjectType.Table;
                    Description = table.Description ?? string.Empty;
                    break;
                // Any other named metadata object is imported as a table with an empty
                // description.
                default:
                    type = SharedObjectTypeEnum.ObjectType.Table;
                    Description = string.Empty;
                    break;
            }
            Type = SharedObjectTypeEnum.TypeToString(type);
            Subtype = SharedObjectSubtypeEnum.TypeToString(type, null);
            Initialize();
        }
    }
}
