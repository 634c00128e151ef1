/*
 * Declares the linked-source repository contract over the LinkedSources entity. Creation has three
 * entry points: from a synchronization object, from individual fields, or from designer input with
 * connection detail rows, and each returns a BaseResult wrapping a nullable id. Reads return menu,
 * description-free or synchronization shapes scoped by database, area, domain or source database,
 * and two of them return Tasks.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.General.Results;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Model.Data;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Parsers.Domain;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public interface ILinkedSourcesDB : IRepository<LinkedSources>
{
    void BulkCopyLinkedSourcesUpdate(List<int> ids, string value, string fieldName, Form owner = null);
    BaseResult<int?> CreateLinkedSource(LinkedSourceForSynchronization linkedSource);
    /// <summary>
    /// connectionDetails is a string here but a sequence of IConnectionDetailRow in
    /// CreateLinkedSourceFromDesigner. There, sqlDialect is a nullable SqlLanguage rather than a
    /// string, and sourceDatabaseId has no default.
    /// </summary>
    BaseResult<int?> CreateLinkedSource(string name, int databaseId,
        UserTypeEnum.UserType source, string sqlDialect = null, string connectionDetails = "",
        string external_id = null, int? sourceDatabaseId = null, string schema = null);
    BaseResult<int?> CreateLinkedSourceFromDesigner(string name, int databaseId,
        UserTypeEnum.UserType source, int? sourceDatabaseId, SqlLanguage? sqlDialect, string defaultSchema,
        IEnumerable<IConnectionDetailRow> connectionDetails);
    bool DeleteLinkedSources(IEnumerable<int> ids, Form owner);
    /// <summary>
    /// Returns one menu object for a single id, while GetAllLinkedSourcesForMenuAsync returns a
    /// dictionary keyed by int whose values use the base ObjectForMenuObject type.
    /// </summary>
    LinkedSourceObjectForMenuObject GeLinkedSourceForMenu(int objectId);
    List<LinkedSourceObjectForMenuObject> GetAllLinkedSourcesForMenu();
    Task<Dictionary<int, ObjectForMenuObject>> GetAllLinkedSourcesForMenuAsync();
    LinkedSourceObject GetLinkedSource(int linkedSourceId);
    /// <summary>
    /// The area and domain reads share the same scope parameters: a view type, whether nested areas
    /// are included, and a nullable documentation id.
    /// </summary>
    List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByAreaWithoutDescription(int areaId,
        MenuTree.Views.ViewType viewType, bool includedNestedAreas, int? documentationId);
    List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDatabaseWithoutDescription(int databaseId);
    List<LinkedSourceObjectWithoutDescription> GetLinkedSourcesByDomainWithoutDescription(int domainId,
        MenuTree.Views.ViewType viewType, bool includedNestedAreas, int? documentationId);
    List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuByDatabase(int databaseId);
    /// <summary>
    /// sourceDatabaseId is nullable here, so a call can pass null.
    /// </summary>
    List<LinkedSourceObjectForMenuObject> GetLinkedSourcesForMenuBySourceDB(int? sourceDatabaseId);
    List<LinkedSourceForSynchronization> GetLinkedSourcesForSynchronization(int databaseId, string source);
    /// <summary>
    /// Update is overloaded for a synchronization object or a LinkedSourceRow, and owner has no
    /// default in either.
    /// </summary>
    bool Update(LinkedSourceForSynchronization linkedSource, Form owner);
    bool Update(LinkedSourceRow row, Form owner);
    /// <summary>
    /// Unlike the Form-based writes, this one takes an IExceptionHandler and returns bool.
    /// </summary>
    bool UpdateLinkedSourceDatabase(int linkedSourceId, int targetDatabaseId,IExceptionHandler exceptionHandler);
    void UpdateLinkedSourceName(int linkedSourceId, string name);
    bool Exists(int value);
    /// <summary>
    /// Takes a CancellationToken, written with its full namespace because System.Threading itself
    /// is not imported, only System.Threading.Tasks.
    /// </summary>
    Task<List<ObjectWithLinkForDomainArea>> GetLinkedSourceObjectsNotLinkedToDomainsAsync(string domainClass, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
}
