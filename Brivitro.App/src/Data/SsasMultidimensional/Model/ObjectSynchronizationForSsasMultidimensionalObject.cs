/*
 * Turns an Analysis Services multidimensional object, either a cube or dimension or a data source
 * view table, into an import object. Each constructor sets the name, description, external id,
 * type and subtype, always with an empty schema, and calls Initialize only after all of these are
 * set.
 */
using System.Collections.Generic;
using System.Data;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;

namespace Brivitro.App.Data.SsasMultidimensional.Model
{
    /// <summary>
    /// An object of an Analysis Services multidimensional database to import: a cube, a dimension
    /// or a table of a data source view. A data source view table is identified by its data set
    /// and table names ("dataSet.table").
    /// </summary>
    public class ObjectSynchronizationForSsasMultidimensionalObject : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForSsasMultidimensionalObject(string databaseName, ProcessableMajorObject majorObject,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Name = majorObject.Name;
            Schema = string.Empty;
            // A missing description is stored as an empty string, never null.
            Description = majorObject.Description ?? string.Empty;
            ExternalId = majorObject.ID;
            // Any major object that is not a Cube is typed as a Dimension.
            SharedObjectTypeEnum.ObjectType type = majorObject is Cube ? SharedObjectTypeEnum.ObjectType.Cube : SharedObjectTypeEnum.ObjectType.Dimension;
            Type = SharedObjectTypeEnum.TypeToString(type);
            Subtype = SharedObjectSubtypeEnum.TypeToString(type, null);
            Initialize();
        }

        public ObjectSynchronizationForSsasMultidimensionalObject(string databaseName, DataTable table,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Name = table.TableName;
            Schema = string.Empty;
            Description = string.Empty;
            // A table with no DataSet still gets an id, with nothing before the dot; for example,
            // table "Customers" gives ".Customers".
            ExternalId = table.DataSet?.DataSetName + "." + table.TableName;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SsasDataTable);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SsasDataTable, null);
            Initialize();
        }
    }
}
