/*
 * Turns a Power BI column or a paginated-report column into a catalog column record. Each
 * constructor copies the source fields, then calls TruncateData and only after that Initialize.
 * The two constructors differ in where they read the type and computed formula from. The Power BI
 * constructor fixes the object type to Column and takes nullability and identity only from dataset
 * columns. The paginated-report constructor reads object type and subtype from the column itself
 * and takes its formula from Calculation.
 */
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.PowerBiConnector
{
    /// <summary>
    /// Column record for the catalog, built from a Power BI item (a report page, visual or field, a
    /// dataset, dataflow or dashboard column) or from a column of a paginated report, and
    /// truncated to fit storage limits.
    /// </summary>
    public class ColumnSynchronizationForPowerBiReportObject : ReportColumnSynchronizationObject, IReportTruncateDataObject
    {
        /// <summary>
        /// Explicit interface members map IReportTruncateDataObject's Name and Title onto the
        /// inherited properties, so truncation code that works on the interface changes this
        /// record's own values.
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

        public ColumnSynchronizationForPowerBiReportObject(PowerBiColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;

            Name = column.Name;
            Title = column.Title;
            Description = column.Description;
            Path = column.Path;
            Level = column.Level;
            Position = column.Position;
            Datatype = column.DataType;
            // The object type is always Column here; only the subtype comes from the source
            // column.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, column.Type);
            ExternalId = column.ExternalId;
            ParentExternalId = column.ParentExternalId;
            TableExternalId = column.ObjectExternalId;
            // Nullable and IsIdentity are set only for dataset columns; other Power BI columns
            // leave them at whatever the base record holds.
            if (column is PowerBiDatasetColumn datasetColumn)
            {
                Nullable = datasetColumn.Nullable;
                IsIdentity = datasetColumn.IsIdentity;
                ComputedFormula = datasetColumn.ComputedFormula;
                // A column counts as computed only when its formula is non-empty, so both a null
                // and an empty formula give false.
                IsComputed = !string.IsNullOrEmpty(datasetColumn.ComputedFormula);
            }

            // Truncation runs before the base Initialize, so the stored values already respect
            // the index size limit chosen by the flag.
            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
            Initialize();
        }

        /// <summary>
        /// Title is never assigned here, so truncation and Initialize see the base record's Title
        /// for paginated-report columns.
        /// </summary>
        public ColumnSynchronizationForPowerBiReportObject(SSRSReportColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;

            Name = column.Name;
            Description = column.Description;
            Path = column.Path;
            Level = column.Level;
            Position = column.Position;
            Datatype = column.Datatype;
            // Unlike the Power BI constructor, both the object type and the subtype come from the
            // column, so a paginated-report column need not be typed as Column.
            Type = SharedObjectSubtypeEnum.TypeToString(column.ObjectType, column.ObjectSubtype);
            ExternalId = column.ExternalId;
            ParentExternalId = column.ParentExternalId;
            TableExternalId = column.TableExternalId;
            ComputedFormula = column.Calculation;
            // The Calculation text doubles as ComputedFormula, and IsComputed is true only when it
            // is non-empty.
            IsComputed = !string.IsNullOrEmpty(column.Calculation);

            // Same order as the Power BI constructor: TruncateData with the same flag, then
            // Initialize.
            TruncateData(isDbVersionWith900BytesNonClusteredIndexLimit);
            Initialize();
        }
    }
}
