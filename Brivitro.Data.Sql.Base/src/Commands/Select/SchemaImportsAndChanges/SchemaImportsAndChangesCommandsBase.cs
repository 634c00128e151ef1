/*
 * Reads the history of schema imports and changes, filtered by documentation, area, domain, object
 * type, id, schema, name, external id and import ids. Every public method that takes
 * includeNestedArea branches on it. When it is true, the call goes to a private WithNested twin
 * with identical parameters; when it is false, the method runs its own command. The two paths
 * differ only in the MethodBase handed to the inherited GetCommand. Every query chains named
 * parameters onto the command, passing nullable values straight through, and maps the rows to
 * lists of import or change objects.
 */
using Brivitro.Data.Base.Interfaces.Select.SchemaImportsAndChanges;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.SchemaImportsAndChanges;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.SchemaImportsAndChanges
{
    public class SchemaImportsAndChangesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ISchemaImportsAndChangesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The base receives the configuration and the fixed label
        /// "Select.SchemaImportsAndChanges". Nothing else is stored.
        /// </summary>
        public SchemaImportsAndChangesCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.SchemaImportsAndChanges")
        { }

        /// <summary>
        /// Lists the imports for one documentation. The nullable documentationId is forwarded as it
        /// is, null included.
        /// </summary>
        public List<SchemaImportsAndChangesImportObject> GetDocumentationImports(int? documentationId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        /// <summary>
        /// Returns change rows that match up to eight filters. includeNestedArea only chooses which
        /// command runs and is never sent as a parameter.
        /// </summary>
        public List<SchemaImportsAndChangesObject> GetImportChanges(int? documentationId, int? areaId, string objectType, int? objectId, string objectSchema,
            string objectName, string importsId, int? domainId, bool includeNestedArea, DbTransaction transaction = null)
        {
            // When includeNestedArea is true, every filter value and the transaction go unchanged
            // to the private twin, and the code below is skipped. The twin's own MethodBase means
            // GetCommand receives a different method.
            if (includeNestedArea)
                return GetImportChangesWithNested(documentationId, areaId, objectType, objectId, objectSchema, objectName, importsId, domainId, transaction);

            // All eight parameters are attached before ExecuteForObjects runs, in the order the
            // chain lists them.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("area_id", areaId)
                .AddParameter("object_id", objectId)
                .AddParameter("object_schema", objectSchema)
                .AddParameter("object_name", objectName)
                .AddParameter("imports_id", importsId)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<SchemaImportsAndChangesObject>();
        }

        /// <summary>
        /// Reached only through GetImportChanges with includeNestedArea set to true. It adds the
        /// same eight parameters, so any new filter must go into both methods to keep the two paths
        /// in step.
        /// </summary>
        private List<SchemaImportsAndChangesObject> GetImportChangesWithNested(int? documentationId, int? areaId, string objectType, int? objectId, string objectSchema,
            string objectName, string importsId, int? domainId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("area_id", areaId)
                .AddParameter("object_id", objectId)
                .AddParameter("object_schema", objectSchema)
                .AddParameter("object_name", objectName)
                .AddParameter("imports_id", importsId)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<SchemaImportsAndChangesObject>();
        }

        /// <summary>
        /// A variant of GetImportChanges that filters by the object's external id, sent as
        /// "external_id", instead of by schema and name.
        /// </summary>
        public List<SchemaImportsAndChangesObject> GetImportChangesOnExternalId(int? documentationId, int? areaId, string objectType, int? objectId, string objectExternalId,
            string importsId, int? domainId, bool includeNestedArea, DbTransaction transaction = null)
        {
            // The same branch as in GetImportChanges: true forwards the seven filters unchanged to
            // the private nested twin.
            if (includeNestedArea)
                return GetImportChangesOnExternalIdWithNested(documentationId, areaId, objectType, objectId, objectExternalId, importsId, domainId, transaction);

            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("area_id", areaId)
                .AddParameter("object_id", objectId)
                .AddParameter("external_id", objectExternalId)
                .AddParameter("imports_id", importsId)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<SchemaImportsAndChangesObject>();
        }

        /// <summary>
        /// Called only from GetImportChangesOnExternalId. Its seven parameters must stay in step
        /// with that method's.
        /// </summary>
        private List<SchemaImportsAndChangesObject> GetImportChangesOnExternalIdWithNested(int? documentationId, int? areaId, string objectType, int? objectId, string objectExternalId,
            string importsId, int? domainId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("area_id", areaId)
                .AddParameter("object_id", objectId)
                .AddParameter("external_id", objectExternalId)
                .AddParameter("imports_id", importsId)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<SchemaImportsAndChangesObject>();
        }

        /// <summary>
        /// This method has no nested-area option, so a single command serves every call.
        /// </summary>
        public List<SchemaImportsAndChangesImportObject> GetObjectImports(int? documentationId, string objectType, int? objectId, string objectSchema,
            string objectName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("object_id", objectId)
                .AddParameter("object_schema", objectSchema)
                .AddParameter("object_name", objectName)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        /// <summary>
        /// The external-id counterpart of GetObjectImports, which sends "external_id" in place of
        /// schema and name.
        /// </summary>
        public List<SchemaImportsAndChangesImportObject> GetObjectImportsOnExternalId(int? documentationId, string objectType, int? objectId, string objectExternalId,
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("object_id", objectId)
                .AddParameter("external_id", objectExternalId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        public List<SchemaImportsAndChangesImportObject> GetDomainImports(int? domainId, bool includeNestedArea, DbTransaction transaction = null)
        {
            // True delegates to the nested twin; false runs this method's own command with the
            // same "domain_id" parameter.
            if(includeNestedArea)
                return GetDomainImportsWithNested(domainId, transaction);

            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        /// <summary>
        /// Reached only from GetDomainImports. It takes the same single "domain_id" parameter but a
        /// distinct MethodBase.
        /// </summary>
        private List<SchemaImportsAndChangesImportObject> GetDomainImportsWithNested(int? domainId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("domain_id", domainId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        public List<SchemaImportsAndChangesImportObject> GetAreaImports(int? areaId, bool includeNestedArea, DbTransaction transaction = null)
        {
            // True delegates to the nested twin; false runs this method's own command with the
            // same "area_id" parameter.
            if (includeNestedArea)
                return GetAreaImportsWithNested(areaId, transaction);

            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", areaId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        /// <summary>
        /// Reached only from GetAreaImports. It takes the same single "area_id" parameter but a
        /// distinct MethodBase.
        /// </summary>
        private List<SchemaImportsAndChangesImportObject> GetAreaImportsWithNested(int? areaId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", areaId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }
    }
}
