/*
 * Builds the object rows for SAP BusinessObjects imports from universes, documents, data providers
 * and reports. Each constructor calls SetCommon for the database, type and subtype. It then sets
 * the name, the description and the external id that keeps the kinds apart, and calls the base
 * Initialize last, after every field is set.
 */
using System;
using Brivitro.Model.Data.Object;
using Brivitro.SapBusinessObjectsConnector.Models.DataProviders;
using Brivitro.SapBusinessObjectsConnector.Models.Documents;
using Brivitro.SapBusinessObjectsConnector.Models.Reports;
using Brivitro.SapBusinessObjectsConnector.Models.Universes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.SapBusinessObjects
{
    /// <summary>
    /// An object of SAP BusinessObjects to import. Universes ("UNI{id}") and the data providers of
    /// documents ("DOC{document}.{provider}", named "document.provider") are datasets of the
    /// universe kind, documents (their own id) are of the data provider kind that the lineage
    /// looks them up by, and the reports of documents ("DOC{document}.REP{report}", named
    /// "document.report") are reports.
    /// </summary>
    public class ObjectSynchronizationForSapBusinessObjectsObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationForSapBusinessObjectsObject(Universe universe, string databaseName)
        {
            SetCommon(databaseName, SharedObjectTypeEnum.ObjectType.SapBoUniverse, SharedObjectSubtypeEnum.ObjectSubtype.SapBoUniverse);
            Name = universe.Name;
            // A missing description becomes an empty string, as in the document constructor; the
            // two constructors that take a document and a child always use an empty one.
            Description = universe.Description ?? string.Empty;
            // For example, universe id 12 gives "UNI12".
            ExternalId = "UNI" + universe.Id;
            Initialize();
        }

        public ObjectSynchronizationForSapBusinessObjectsObject(DocumentSummary document, DataProvider dataProvider, string query, string databaseName)
        {
            SetCommon(databaseName, SharedObjectTypeEnum.ObjectType.SapBoUniverse, SharedObjectSubtypeEnum.ObjectSubtype.SapBoUniverse);
            Name = document.Name + "." + dataProvider.Name;
            Description = string.Empty;
            Definition = query;
            // For example, document 5 with provider 3 gives "DOC5.3". The provider's query is
            // stored as the definition.
            ExternalId = "DOC" + document.Id + "." + dataProvider.Id;
            Initialize();
        }

        public ObjectSynchronizationForSapBusinessObjectsObject(DocumentSummary document, string databaseName)
        {
            SetCommon(databaseName, SharedObjectTypeEnum.ObjectType.SapBoDataProvider, SharedObjectSubtypeEnum.ObjectSubtype.SapBoDataProvider);
            Name = document.Name;
            Description = document.Description ?? string.Empty;
            // A document keeps its own id with no prefix.
            ExternalId = document.Id;
            Initialize();
        }

        public ObjectSynchronizationForSapBusinessObjectsObject(DocumentSummary document, ReportSummary report, string databaseName)
        {
            SetCommon(databaseName, SharedObjectTypeEnum.ObjectType.SapBoReport, SharedObjectSubtypeEnum.ObjectSubtype.SapBoReport);
            Name = document.Name + "." + report.Name;
            Description = string.Empty;
            // For example, document 5 with report 7 gives "DOC5.REP7".
            ExternalId = $"DOC{document.Id}.REP{report.Id}";
            Initialize();
        }

        private void SetCommon(string databaseName, SharedObjectTypeEnum.ObjectType type, SharedObjectSubtypeEnum.ObjectSubtype subtype)
        {
            DatabaseName = databaseName;
            // These objects have no schema; it is set to empty, not null.
            Schema = string.Empty;
            Type = SharedObjectTypeEnum.TypeToString(type);
            Subtype = SharedObjectSubtypeEnum.TypeToString(type, subtype);
            // ModifyDate is the local time at which the object is built, not a value read from the
            // source.
            ModifyDate = DateTime.Now;
        }
    }
}
