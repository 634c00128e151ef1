/*
 * Turns one external metadata column into a column synchronization record placed under its table,
 * with an empty schema, level 1 and the local time at construction as modify date.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;

namespace Brivitro.SSISConnector.Model
{
    public class ColumnSynchronizationForSSISObject : ColumnSynchronizationObject
    {
        public string Type { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public string Title { get; set; }
        public DateTime? ModifyDate { get; set; }

        public ColumnSynchronizationForSSISObject(ExternalMetadataColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            // Assigned before Initialize, so it is already set when base.Initialize runs as the
            // last step.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(column, databaseName);
        }

        private void Initialize(ExternalMetadataColumn column, string databaseName)
        {
            Name = column.Name;
            TableExternalId = column.TableExternalId;
            TableName = column.TableName;
            TableSchema = string.Empty;
            Level = 1;
            DatabaseName = databaseName;
            Datatype =  column.DataType;
            Position = column.Position;
            Description= string.Empty;
            Type = SharedObjectSubtypeEnum.TypeToString(column.ObjectType, column.ObjectSubtype);
            ModifyDate = DateTime.Now;
            // Parent id and Path both come from the table, which ties the column record to its
            // table.
            ParentExternalId = column.TableExternalId;
            ExternalId = column.ExternalId;
            Path = column.TableName;
            base.Initialize();
        }
    }

}
