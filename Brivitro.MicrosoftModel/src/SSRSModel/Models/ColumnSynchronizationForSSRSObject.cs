/*
 * Builds a catalog column record from either a report column or a dataset column of Reporting
 * Services. Each constructor copies names, ids, position and type from its source and derives the
 * computed-formula fields. It then calls Finish last, because Finish truncates and initializes the
 * values just set. The explicit interface members expose the inherited Name and Title to that
 * truncation step.
 */
using Brivitro.MicrosoftModel.SSRSModel.Models.DataSets;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.SSRSModel.Models
{
    /// <summary>
    /// Column record for the catalog, built from a column (item) of a Reporting Services report or
    /// from a field of a dataset, and truncated to fit storage limits.
    /// </summary>
    public class ColumnSynchronizationForSSRSObject : ReportColumnSynchronizationObject, IReportTruncateDataObject
    {
        /// <summary>
        /// These are explicit implementations, so Name and Title read or written through
        /// IReportTruncateDataObject reach the inherited properties, and any shortening lands on
        /// the stored record.
        /// </summary>
        string IReportTruncateDataObject.Name
        {
            get => Name;
            set => Name = value;
        }

        string IReportTruncateDataObject.Title
        {
            get => Title;
            set => Title = value;
        }

        /// <summary>
        /// The flag defaults to false and is passed unchanged to Finish.
        /// </summary>
        public ColumnSynchronizationForSSRSObject(SSRSReportColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Name = column.Name;
            Description = column.Description;
            Datatype = column.Datatype;
            Path = column.Path;
            Level = column.Level;
            Position = column.Position;
            // Type is stored as text built from both the object type and its subtype.
            Type = SharedObjectSubtypeEnum.TypeToString(column.ObjectType, column.ObjectSubtype);
            ExternalId = column.ExternalId;
            ParentExternalId = column.ParentExternalId;
            TableExternalId = column.TableExternalId;
            ComputedFormula = column.Calculation;
            // A column counts as computed only when it has a calculation: null or "" gives false,
            // while "=Fields!A.Value*2" gives true and is kept as the formula.
            IsComputed = !string.IsNullOrEmpty(column.Calculation);
            Finish(isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        public ColumnSynchronizationForSSRSObject(SSRSDatasetColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            Name = column.Name;
            Description = column.Description;
            Datatype = column.Datatype;
            Path = column.Path;
            Level = column.Level;
            Position = column.Position;
            Type = SharedObjectSubtypeEnum.TypeToString(column.ObjectType, column.ObjectSubtype);
            ExternalId = column.ExternalId;
            // Unlike the report-column constructor, this one does not assign ParentExternalId.
            TableExternalId = column.TableExternalId;
            // A calculated field carries its expression as the value.
            ComputedFormula = column.Value;
            IsComputed = !string.IsNullOrEmpty(column.Value);
            Finish(isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        private void Finish(bool isDbVersionWith900BytesNonClusteredIndexLimit)
        {
            // Truncation runs before the base Initialize, so the stored values already respect
            // the index size limit chosen by the flag.
            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
            Initialize();
        }
    }
}
