/*
 * Declares queries for schema import history and the changes it recorded, filtered by
 * documentation, domain, area or a single object. Objects are identified in two paired ways, by
 * schema and name or by external id, and each pair shares every other parameter. Numeric filters
 * are nullable ints; the nested-area flag is a plain bool.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.SchemaImportsAndChanges;

namespace Brivitro.Data.Base.Interfaces.Select.SchemaImportsAndChanges
{
    public interface ISchemaImportsAndChangesCommands
    {
        List<SchemaImportsAndChangesImportObject> GetDocumentationImports(int? documentationId, DbTransaction transaction = null);
        List<SchemaImportsAndChangesObject> GetImportChanges(int? documentationId, int? areaId, string objectType, int? objectId, string objectSchema, string objectName, string importsId, int? domainId, bool includeNestedArea, DbTransaction transaction = null);
        /// <summary>
        /// Same as GetImportChanges except that objectSchema and objectName are replaced by a
        /// single objectExternalId.
        /// </summary>
        List<SchemaImportsAndChangesObject> GetImportChangesOnExternalId(int? documentationId, int? areaId, string objectType, int? objectId, string objectExternalId, string importsId, int? domainId, bool includeNestedArea, DbTransaction transaction = null);
        List<SchemaImportsAndChangesImportObject> GetObjectImports(int? documentationId, string objectType, int? objectId, string objectSchema, string objectName, DbTransaction transaction = null);
        /// <summary>
        /// External-id counterpart of GetObjectImports, with objectSchema and objectName collapsed
        /// into one identifier.
        /// </summary>
        List<SchemaImportsAndChangesImportObject> GetObjectImportsOnExternalId(int? documentationId, string objectType, int? objectId, string objectExternalId, DbTransaction transaction = null);
        /// <summary>
        /// includeNestedArea is a required bool, so callers must decide explicitly whether nested
        /// areas are included.
        /// </summary>
        List<SchemaImportsAndChangesImportObject> GetDomainImports(int? domainId, bool includeNestedArea, DbTransaction transaction = null);
        List<SchemaImportsAndChangesImportObject> GetAreaImports(int? areaId, bool includeNestedArea, DbTransaction transaction = null);
    }
}
