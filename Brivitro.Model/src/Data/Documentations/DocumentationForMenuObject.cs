/*
 * Navigation entry for one documentation, filled from a DbDataReader through
 * DbDataReaderInitializer and refreshed in place by Reload. The stored strings Class and Type are
 * parsed on every read into DatabaseClass and DatabaseType. The class in turn picks the object
 * type and its default subtype, falling back to Database when the class maps to no object type. Id
 * is DatabaseId, so menus and search identify the entry by that one value.
 */
using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Documentations
{
    public class DocumentationForMenuObject : Progress.NavigationObjectWithProgress, IInitializable, IBaseMenuObject, IReloadableObject, IDocumentationMenuObject, Scheduler.ISchedulerDatabaseModel
    {
        /// <summary>A documentation of no known class counts as a database.</summary>
        SharedDatabaseClassEnum.DatabaseClass IDocumentationMenuObject.DatabaseClass => DatabaseClass ?? SharedDatabaseClassEnum.DatabaseClass.Database;
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Class { get; set; }

        /// <summary>
        /// The SQL dialect set for the documentation's scripts; null when none is set.
        /// </summary>
        public string SqlDialect { get; set; }
        public string Name { get; set; }
        public bool? MultipleSchemas { get; set; }
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }
        public string DbmsVersion { get; set; }
        public bool IsCustomConnector { get; set; }
        public string CustomConnectorFilePath { get; set; }
        public int? CustomConnectorId { get; set; }
        public int? WorkflowStatusId { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        /// <summary>
        /// A documentation is identified by its database id.
        /// </summary>
        public int Id => DatabaseId;
        /// <summary>
        /// StringToType is called with true as its second argument. DatabaseClass stays nullable,
        /// and the explicit IDocumentationMenuObject.DatabaseClass maps null to Database.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass => SharedDatabaseClassEnum.StringToType(Class, true);
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType => SharedDatabaseTypeEnum.StringToType(Type);
        /// <summary>
        /// Glossary or Database, after the documentation's class.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum =>
            SharedDatabaseClassEnum.GetDatabaseClassObjectType(DatabaseClass) ?? SharedObjectTypeEnum.ObjectType.Database;
        /// <summary>
        /// The default subtype of the documentation's object type.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype => SharedObjectSubtypeEnum.GetDefaultByMainType(ObjectTypeEnum);
        public string DisplayName => Title;
        /// <summary>
        /// Always null, since a documentation has no parent name.
        /// </summary>
        public string ParentName => null;

        public bool MatchesSearch(string searchString)
        {
            // Case-insensitive substring match on DisplayName: "sales" matches the title "Sales
            // DWH". A null, empty or blank search string gives false, and so does a null Title,
            // because the null from ?. does not compare as >= 0.
            return !string.IsNullOrWhiteSpace(searchString)
                && DisplayName?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public void Reload(IBaseMenuObject reloadedObject)
        {
            // Only another DocumentationForMenuObject is copied; any other menu object is ignored
            // and this entry is left as it was.
            if (reloadedObject is not DocumentationForMenuObject documentation)
            {
                return;
            }

            // Every stored field is copied, DatabaseId included, so the derived properties such as
            // Id, DatabaseClass and ObjectTypeEnum follow the new values at once. A stored
            // property added to this class must also be copied here, or a reload leaves it stale.
            DatabaseId = documentation.DatabaseId;
            Title = documentation.Title;
            Type = documentation.Type;
            Class = documentation.Class;
            SqlDialect = documentation.SqlDialect;
            Name = documentation.Name;
            MultipleSchemas = documentation.MultipleSchemas;
            ShowSchema = documentation.ShowSchema;
            ShowSchemaOverride = documentation.ShowSchemaOverride;
            DbmsVersion = documentation.DbmsVersion;
            IsCustomConnector = documentation.IsCustomConnector;
            CustomConnectorFilePath = documentation.CustomConnectorFilePath;
            CustomConnectorId = documentation.CustomConnectorId;
            WorkflowStatusId = documentation.WorkflowStatusId;
        }
    }
}
