/*
 * Repository contract for the Entity Framework Databases entity, the largest of these interfaces.
 * Reads return DocumentationObject or menu projections by id, name, host, title, area, domain or
 * linked source, and also look up titles, collation, SQL dialect and parser details. Writes cover
 * bulk field updates, flags, custom fields, whole-record updates and copying documentation from
 * one id to another. Several Update...Command members return DbDescriptionObject lists. Async
 * members return container ids and objects for a domain class or a custom field name.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.ExtendedProperties;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IDatabaseRepository : IRepository<Databases>
    {
        void BulkCopyDatabaseUpdate(List<int> ids, string value, string fieldName);
        bool CheckIfTitleExists(string title);
        void ClearExistsFlag(int databaseId);
        /// <summary>
        /// Flags are passed as ints and userId is nullable; with nine positional ints and strings,
        /// a swapped argument still compiles, so check the order at each call site.
        /// </summary>
        void CopyDocumentation(int sourceId, int destinationId, string sourceRepository, string destinationRepository, int syncDescriptions, int syncUserObjects, int? userId, string clientVersion, int savingIsEnabled);
        List<DocumentationObject> GetData();
        List<DocumentationForMenuObject> GetDatabaseDocumentationsForMenu();
        /// <summary>
        /// transaction defaults to null, so the call can run inside a DbTransaction or without one.
        /// </summary>
        List<string> GetDatabasesCollation(string sourceDatabaseName, string destinationDatabaseName, DbTransaction transaction = null);
        List<DocumentationObject> GetDataByAreaWithoutGlossary(int areaId, bool includeNestedAreas);
        List<DocumentationObject> GetDataByDomainWithoutGlossary(int domainId, bool includeNestedAreas);
        DocumentationObject GetDataById(int databaseId);
        bool CheckAnyProfilingExists(int databaseId);
        DocumentationForMenuObject GetDataByIdForMenu(int databaseId);
        List<DocumentationObject> GetObjectsByLinkedSourceId(int linkedSourceId);
        List<DocumentationObject> GetDataByNameNonCaseSensitive(string name, string host);
        List<DocumentationObject> GetDataByName(string name, string host);
        List<DocumentationObject> GetDataByNameOrTitle(string nameOrTitle, string host);
        List<DocumentationForMenuObject> GetDataForMenu(bool hasGlossaryLicense);
        List<DocumentationObject> GetDataWithoutGlossary();
        List<DocumentationForMenuObject> GetDataWithoutGlossaryForMenu();
        /// <summary>
        /// The default is a new CancellationToken, which never signals, so omitting it makes the
        /// call uncancellable.
        /// </summary>
        Task<List<DocumentationForMenuObject>> GetDataWithoutGlossaryForMenuAsync(CancellationToken cancellationToken = new CancellationToken());
        List<string> GetSavedParamForDatabaseType(string databaseType, int paramNumber);
        List<string> GetTitleExistingNumbers(string title);
        /// <summary>
        /// Overloads the inherited Update(T), which takes the Databases entity; the argument's
        /// static type decides which one runs.
        /// </summary>
        void Update(Database database);
        List<DbDescriptionObject> UpdateCommentsCommand(int databaseId, string typeNames, string viewType);
        List<DbDescriptionObject> UpdateCustomFieldsExtendedPropertiesCommand(int databaseId, string types, string customFieldName, int customFieldId);
        List<ObjectWithDefinitionParserDetails> GetObjectsDefinitionParserDetails(int databaseId);
        string GetDatabaseSqlDialect(int databaseId);
        void UpdateDocumentationShowSchemaFlag(int databaseId);
        void UpdateDocumentationFutureSchemaFilterTypes(int databaseId, string futureSchemaFilterTypes);
        void UpdateDocumentationWithoutDescription(Database database);
        void UpdateDocumentationCustomFields(int databaseId, Dictionary<string, CustomFieldWithValue> customFields);
        List<DbDescriptionObject> UpdateExtendedPropertiesCommand(int databaseId, string types);
        bool Exists(int objectId);
        string GetTitleById(int databaseId);
        Task<List<int>> GetParentContainersLinkedToDomainAreaAsync(string domainClass,
            CancellationToken cancellationToken);
        /// <summary>
        /// databaseType is a SharedObjectTypeEnum.ObjectType, whereas the custom-field counterpart
        /// takes a SharedDatabaseClassEnum.DatabaseClass.
        /// </summary>
        Task<List<ObjectWithLinkForDomainArea>> GetDocumentationObjectsNotLinkedToDomainsAsync(string domainClass,
            List<int> databaseIds, SharedObjectTypeEnum.ObjectType databaseType, CancellationToken cancellationToken);
                
        Task<List<int>> GetParentContainersAssignedToCFAsync(string cfFieldName,
            CancellationToken cancellationToken);

        Task<List<ObjectNotAssignedToCF>> GetDocumentationObjectsNotAssignedToCFAsync(string cfFieldName,
            List<int> databaseIds, SharedDatabaseClassEnum.DatabaseClass databaseClass,
            CancellationToken cancellationToken);

        /// <summary>
        /// Async counterpart of GetDataById; unlike the other async members here, it takes no
        /// CancellationToken.
        /// </summary>
        Task<DocumentationObject> GetDataByIdAsync(int databaseId);
    }
}
