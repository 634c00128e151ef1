/*
 * Declares the read-only queries for documentation records. It extends the container query
 * contract, so a single implementation answers both sets of calls. Every member declared here ends
 * with an optional DbTransaction that defaults to null, so a caller can run the query inside a
 * transaction it already holds or without one. Most lookups are keyed by a database id, often
 * nullable, and return lists of model objects. A few return a single string or flag, and two
 * members are Task-returning forms of synchronous queries.
 */
using Brivitro.Data.Base.Interfaces.Select.Containers;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Select.Documentations
{
    /// <summary>
    /// Inherits IContainersCommands, so an implementer must also supply every member of that
    /// contract.
    /// </summary>
    public interface IDocumentationsCommands : IContainersCommands
    {
        List<DocumentationObject> GetDocumentations(int? databaseId, DbTransaction transaction = null);
        List<DocumentationObject> GetDocumentationsWithoutGlossary(int? databaseId, DbTransaction transaction = null);
        List<DocumentationObject> GetDataByDomainWithoutGlossary(int domainId, bool includeNestedAreas, DbTransaction transaction = null);
        List<DocumentationObject> GetDataByAreaWithoutGlossary(int areaId, bool includeNestedAreas, DbTransaction transaction = null);
        List<DocumentationObject> GetDocumentationsByName(string name, string host, DbTransaction transaction = null);
        List<DocumentationObject> GetDocumentationsByNameNonCaseSensitive(string name, string host, DbTransaction transaction = null);
        List<DocumentationObject> GetDocumentationsByNameOrTitle(string nameOrTitle, string host, DbTransaction transaction = null);
        List<DocumentationObject> GetObjectsByLinkedSourceId(int linkedSourceId, DbTransaction transaction = null);
        bool CheckIfIsUserImportedDatabase(int? databaseId, DbTransaction transaction = null);
        /// <summary>
        /// Takes a license flag instead of a database id, so this signature does not scope the
        /// result to one documentation.
        /// </summary>
        List<DocumentationWithObjectsCountObject> GetDocumentationsWithObjectsCount(bool hasReferenceDataLicense, DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDocumentationsForMenu(int? databaseId, DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDocumentationsForMenuForEnterprise(DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDocumentationsWithoutGlossaryForMenu(int? databaseId, DbTransaction transaction = null);
        /// <summary>
        /// Task-returning counterpart of the member above, with the same parameters. It takes no
        /// CancellationToken, so a started call cannot be cancelled through this contract.
        /// </summary>
        Task<List<DocumentationForMenuObject>> GetDocumentationsWithoutGlossaryForMenuAsync(int? databaseId, DbTransaction transaction = null);
        List<DocumentationForMenuObject> GetDatabaseDocumentationsForMenu(int? databaseId, DbTransaction transaction = null);
        List<ObjectWithDefinitionParserDetails> GetDocumentationObjectsDefinitionParserDetails(int databaseId, DbTransaction transaction = null);
        string GetDatabaseDefaultSchemaByDatabaseId(int databaseId, DbTransaction transaction = null);
        string GetDocumentationTitle(int? databaseId, DbTransaction transaction = null);
        List<string> GetDocumentationSchemas(int databaseId, DbTransaction transaction = null);
        List<string> GetSavedHostsForDatabaseType(string datanaseType, DbTransaction transaction = null);
        /// <summary>
        /// paramNumber is a plain int that selects which saved parameter to return. This signature
        /// puts no bound on its value.
        /// </summary>
        List<string> GetSavedParamForDatabaseType(string databaseType, int paramNumber, DbTransaction transaction = null);
        string GetDocumentationType(int? databaseId, DbTransaction transaction = null);
        bool GetIsCustomConnector(int? databaseId, DbTransaction transaction = null);
        List<string> GetDatabasesCollationByDatabasesIds(string sourceDatabaseName, string destinationDatabaseName, DbTransaction transaction = null);
        /// <summary>
        /// The names to treat as samples arrive as any IEnumerable, including an empty one. The
        /// answer is a single flag, not a list.
        /// </summary>
        bool HasNonSampleDocumentations(IEnumerable<string> sampleDocsNames, DbTransaction transaction = null);
        /// <summary>
        /// Async form of GetDocumentations with the same nullable id. Like the other async member
        /// here, it takes no CancellationToken.
        /// </summary>
        Task<List<DocumentationObject>> GetDocumentationsAsync(int? databaseId, DbTransaction transaction = null);
    }
}
