/*
 * Turns a RedashColumn into the report-column synchronization model. The constructor stores the
 * custom-field list and database name, then copies the column's fields. Along the way it expands
 * the "x"/"y" data-type codes, truncates the values and runs the base setup. Name and Title are
 * also exposed through IReportTruncateDataObject.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.RedashConnector.Models
{
    public class ColumnSynchronizationForRedashObject : ReportColumnSynchronizationObject, IReportTruncateDataObject
    {
        /// <summary>
        /// Name of the column.
        /// </summary>
        string IReportTruncateDataObject.Name
        {
            get => Name;
            set => Name = value;
        }

        /// <summary>
        /// Title of the column.
        /// </summary>
        string IReportTruncateDataObject.Title
        {
            get => Title;
            set => Title = value;
        }

        /// <summary>
        /// Custom fields and database name are assigned before Initialize, so they are already in
        /// place when the parameterless base Initialize is reached at the end of the chain.
        /// </summary>
        public ColumnSynchronizationForRedashObject(RedashColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.DatabaseName = databaseName;
            this.Initialize(column, isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        private void Initialize(RedashColumn column, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            this.Name = column.Name;
            this.TableExternalId = column.ObjectExternalId;
            this.Level = column.Level;
            this.Datatype = GetDataType(column.DataType);
            this.Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.UnifiedCatalog, column.Type);
            this.Position = column.Position;
            this.Path = column.Path;
            this.ExternalId = column.ExternalId;
            this.ParentExternalId = column.ParentExternalId;
            // Truncation runs after every field is copied and before the base Initialize, so the
            // base setup sees the shortened values.
            this.TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
            this.Initialize();
        }

        /// <summary>
        /// Exact, case-sensitive match: "x" becomes "x-axis" and "y" becomes "y-axis". Anything
        /// else, for example "integer", "X" or null, is returned unchanged.
        /// </summary>
        public string GetDataType(string DataType)
        {
            switch (DataType)
            {
                case "x":
                    return $"x-axis";
                case "y":
                    return $"y-axis";
                default:
                    return DataType;
            }
        }
    }
}
