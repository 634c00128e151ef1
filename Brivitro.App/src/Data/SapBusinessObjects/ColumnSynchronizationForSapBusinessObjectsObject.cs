/*
 * Turns the column models of the SAP BusinessObjects connector into column rows to import. Each
 * constructor fills the shared fields through SetCommon and then adds what its source has, either
 * a description or a formula. It ends with Finish, which calls TruncateData and then the base
 * Initialize. That order lets truncation work on the final values. The explicit interface members
 * let code working through IReportTruncateDataObject reach Name and Title.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.SapBusinessObjectsConnector.Models.DataProviders;
using Brivitro.SapBusinessObjectsConnector.Models.Documents;
using Brivitro.SapBusinessObjectsConnector.Models.Reports;
using Brivitro.SapBusinessObjectsConnector.Models.Universes;
using Brivitro.SapBusinessObjectsConnector.Models.Variables;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.SapBusinessObjects
{
    /// <summary>
    /// A column of SAP BusinessObjects to import: an object of a universe, of a data provider or of
    /// a report, or a variable of a document; names and titles are truncated to fit storage limits.
    /// </summary>
    public class ColumnSynchronizationForSapBusinessObjectsObject : ReportColumnSynchronizationObject, IReportTruncateDataObject
    {
        /// <summary>
        /// Both interface properties forward to the class's own Name and Title, so a write through
        /// the interface changes the value this object stores.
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

        public ColumnSynchronizationForSapBusinessObjectsObject(UniverseColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            SetCommon(objectsToLoadCustomFields, databaseName, column.ExternalId, column.TableExternalId, column.ParentExternalId,
                column.Name, column.Path, column.Level, column.Position, column.Type, column.DataType);
            // Universe columns carry a description and no formula, so SetFormula is not called and
            // IsComputed keeps its default.
            Description = column.Description;
            Finish(isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        public ColumnSynchronizationForSapBusinessObjectsObject(DataProviderColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            SetCommon(objectsToLoadCustomFields, databaseName, column.ExternalId, column.TableExternalId, column.ParentExternalId,
                column.Name, column.Path, column.Level, column.Position, column.Type, column.DataType);
            // Data provider columns carry a formula and no description; report columns below are
            // built the same way.
            SetFormula(column.Formula);
            Finish(isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        public ColumnSynchronizationForSapBusinessObjectsObject(ReportColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            SetCommon(objectsToLoadCustomFields, databaseName, column.ExternalId, column.TableExternalId, column.ParentExternalId,
                column.Name, column.Path, column.Level, column.Position, column.Type, column.DataType);
            SetFormula(column.Formula);
            Finish(isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        /// <summary>
        /// A variable is a column of its document (the document's own id is the table id).
        /// </summary>
        public ColumnSynchronizationForSapBusinessObjectsObject(Variable variable, DocumentSummary document, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            string databaseName, bool isDbVersionWith900BytesNonClusteredIndexLimit = false)
        {
            // The variable's name is also its path. It sits at level 1 with no parent and no
            // position, and its qualification is used as the type.
            SetCommon(objectsToLoadCustomFields, databaseName, variable.Id, document.Id, null,
                variable.Name, variable.Name, 1, null, variable.Qualification, variable.DataType);
            SetFormula(variable.Definition);
            Finish(isDbVersionWith900BytesNonClusteredIndexLimit);
        }

        private void SetCommon(IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName, string externalId,
            string tableExternalId, string parentExternalId, string name, string path, int level, int? position, string type, string dataType)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = databaseName;
            ExternalId = externalId;
            TableExternalId = tableExternalId;
            ParentExternalId = parentExternalId;
            Name = name;
            Path = path;
            Level = level;
            Position = position;
            Datatype = dataType;
            // A null or empty type falls back to the generic column subtype string, so Type is
            // never left empty; a non-empty type is kept as given.
            Type = string.IsNullOrEmpty(type)
                ? SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column)
                : type;
        }

        private void SetFormula(string formula)
        {
            // The formula is stored unchanged, so an empty string stays empty rather than becoming
            // null. IsComputed is true only for a non-empty formula; null and "" both give false.
            ComputedFormula = formula;
            IsComputed = !string.IsNullOrEmpty(formula);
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
