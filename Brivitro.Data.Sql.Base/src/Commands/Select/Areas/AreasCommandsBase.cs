/*
 * Read-only data access for areas and their links to other objects, built on the shared command
 * base. Every query follows the same path: GetCommand resolves the command for a method name
 * together with the caller's optional transaction, fluent calls attach named or custom parameters,
 * and an Execute helper maps the result rows to objects or single-column values. Async variants
 * reuse the command of their synchronous partner instead of having one of their own. No state is
 * kept between calls apart from what the base class holds.
 */
using Brivitro.Data.Base.Interfaces.Select.Areas;
using Brivitro.Data.Base.Interfaces.Select.Containers;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Commands.Select.Areas;

/// <summary>
/// Generic over the concrete DbConnection type, which must have a parameterless constructor, so the
/// same queries can run on any provider the base class is set up for; it serves both the area and
/// the container command interfaces.
/// </summary>
public class AreasCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IAreasCommands, IContainersCommands where ConnectionType : System.Data.Common.DbConnection, new()
{ 
    /// <summary>
    /// "Select.Areas" is passed to the base together with the configuration, naming the group that
    /// the method-named commands are looked up in.
    /// </summary>
    public AreasCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Areas")
    {
    }
    /// <summary>
    /// A null areaId is still sent as the "area_id" parameter; how a null is treated is left to the
    /// command text.
    /// </summary>
    public List<AreaForMenuObject> GetAreasForMenu(int? areaId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("area_id", areaId);

        return command.ExecuteForObjects<AreaForMenuObject>();
    }
    /// <summary>
    /// nameof(GetAreasForMenu) makes the lookup key the synchronous method's name, so both variants
    /// run the same command text and return the same shape.
    /// </summary>
    public async Task<List<AreaForMenuObject>> GetAreasForMenuAsync(int? areaId, DbTransaction transaction = null)
    {
        var command = GetCommand(nameof(GetAreasForMenu), transaction)
            .AddParameter("area_id", areaId);

        return await command.ExecuteForObjectsAsync<AreaForMenuObject>();
    }
    /// <summary>
    /// Takes no filter arguments and only applies the "a" select-field setting, so the result
    /// covers whatever rows the command text selects.
    /// </summary>
    public List<AreaObjectWithoutDescription> GetAllAreasWithoutDescription(DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObjectWithoutDescription>();
    }

    public List<AreaObject> GetAreas(int? domainId, int? areaId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("domain_id", domainId)
            .AddParameter("area_id", areaId)
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObject>();
    }

    /// <summary>
    /// areasIds is sent as a single comma-joined string through AddCustomParameter rather than as a
    /// bound parameter, e.g. {3, 7, 9} becomes "3,7,9". Unlike GetAreasByIDs there is no empty
    /// check, so an empty array is sent as an empty string.
    /// </summary>
    public List<AreaObject> GetSpecifiedAreas(int? domainId, int[] areasIds, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("domain_id", domainId)
            .AddCustomParameter("IDS", string.Join(',', areasIds))
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObject>();
    }

    public List<AreaForMenuObject> GetAreasByDomainIdForMenu(int domainId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("domain_id", domainId);

        return command.ExecuteForObjects<AreaForMenuObject>();
    }

    /// <summary>
    /// Returns only the "area_id" column of each row, as nullable ints; domainId is required here,
    /// while GetAreasIdsByDomain accepts null and also applies the "a" select fields.
    /// </summary>
    public List<int?> GetAreasIds(int domainId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                            .AddParameter("domain_id", domainId);

        return command.ExecuteForValues<int?>("area_id");
    }

    public List<int?> GetAreasIdsByDomain(int? domainId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("domain_id", domainId)
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForValues<int?>("area_id");
    }

    public List<ObjectIdWithType> GetObjectsByAreaForMenu(int areaId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("area_id", areaId);

        return command.ExecuteForObjects<ObjectIdWithType>();
    }

    public List<LinkedObject> GetAllAreasLinksForMenu(int? areaId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("area_id", areaId);

        return command.ExecuteForObjects<LinkedObject>();
    }

    /// <summary>
    /// Shares the command of GetAllAreasLinksForMenu through nameof, so a change to that command
    /// affects both variants.
    /// </summary>
    public async Task<List<LinkedObject>> GetAllAreasLinksForMenuAsync(int? areaId, DbTransaction transaction = null)
    {
        var command = GetCommand(nameof(GetAllAreasLinksForMenu), transaction)
            .AddParameter("area_id", areaId);

        return await command.ExecuteForObjectsAsync<LinkedObject>();
    }

    public List<AreaDomainLinkObject> GetAllLinkedAreas(int objectId, string objectType, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                            .AddParameter("object_id", objectId)
                            .AddParameter("object_type", objectType);

        return command.ExecuteForObjects<AreaDomainLinkObject>();
    }

    /// <summary>
    /// The command name comes from MethodName.GetMethodName() rather than from MethodBase or
    /// nameof. DATABASES_CLASSES is filled from
    /// SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable() on every call, and the
    /// cancellation token is passed on to the async execution.
    /// </summary>
    public async Task<List<ObjectWithLinkForDomainArea>> GetAreaLinksByIdAsync(int areaId, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodName.GetMethodName(), transaction)
            .AddParameter("area_id", areaId)
            .AddCustomParameter("DATABASES_CLASSES", SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable());

        return await command.ExecuteForObjectsAsync<ObjectWithLinkForDomainArea>(cancellationToken);
    }

    /// <summary>
    /// True or false comes from ExecuteForIfExistsManaged on the title query, with no rows read
    /// into objects.
    /// </summary>
    public bool CheckIfTitleExists(string newContainerBaseName, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_container_base_name", newContainerBaseName);

        return command.ExecuteForIfExistsManaged();
    }

    /// <summary>
    /// Returns the "number" column as strings for titles built on newContainerBaseName; containerId
    /// defaults to null and is sent even when not given.
    /// </summary>
    public List<string> GetTitleExistingNumbers(string newContainerBaseName, int? containerId = null, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_container_base_name", newContainerBaseName)
            .AddParameter("container_id", containerId);
        return command.ExecuteForValues<string>("number");
    }

    public List<AreaObject> GetAreasByParentAreaId(int parentAreaId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("parent_area_id", parentAreaId)
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObject>();
    }

    public List<AreaObject> GetSpecifiedAreasByParentAreaId(int parentAreaId, int[] areasIds, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("parent_area_id", parentAreaId)
            .AddCustomParameter("IDS", string.Join(',', areasIds))
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObject>();
    }

    public List<AreaObjectWithoutDescription> GetAreasWithoutDescriptionByObject(int objectId, string objectType, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("object_id", objectId)
            .AddParameter("object_type", objectType)
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObjectWithoutDescription>();
    }

    public List<int> GetObjectIDsByAreaAndObjectType(int areaId, string objectType, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("area_id", areaId)
            .AddParameter("object_type", objectType);

        return command.ExecuteForValues<int>("object_id");
    }

    /// <summary>
    /// Same inputs and "number" column as GetTitleExistingNumbers, but containerId is required and
    /// the command is looked up under this method's own name, so the two can run different command
    /// text.
    /// </summary>
    public List<string> GetTitleExistingNumbersForDuplicate(string newContainerBaseName, int containerId, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_container_base_name", newContainerBaseName)
            .AddParameter("container_id", containerId);
        return command.ExecuteForValues<string>("number");
    }

    /// <summary>
    /// The list is comma-joined into AREAS_IDS, e.g. [4, 5] gives "4,5"; an empty list is sent as
    /// an empty string, since no guard is applied here.
    /// </summary>
    public List<LinkedObject> GetAllAreasLinksForDuplicate(List<int> areaIds, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddCustomParameter("AREAS_IDS", string.Join(",", areaIds));

        return command.ExecuteForObjects<LinkedObject>();
    }

    public List<AreaObject> GetAreasByIDs(List<int> areasIDs, DbTransaction transaction = null)
    {
        // A null or empty list returns an empty list without building or running a command, so no
        // empty IDS string ever reaches the command text.
        if (areasIDs == null || areasIDs.Count == 0)
        {
            return new List<AreaObject>();
        }

        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddCustomParameter("IDS", string.Join(",", areasIDs))
            .SetCustomFieldsForSelect("a");

        return command.ExecuteForObjects<AreaObject>();
    }

    public List<int> GetObjectIDsByAreaIDsAndObjectType(List<int> areaIDs, string objectType, DbTransaction transaction = null)
    {
        // Same guard as GetAreasByIDs: no area IDs means an empty result and no query at all.
        if (areaIDs == null || areaIDs.Count == 0)
        {
            return new List<int>();
        }

        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddCustomParameter("IDS", string.Join(",", areaIDs))
            .AddParameter("object_type", objectType);

        return command.ExecuteForValues<int>("object_id");
    }

    public List<string> GetExistingObjectTypesForAreas(List<int> areaIDs, DbTransaction transaction = null)
    {
        // Unlike the two methods above, a null or empty list returns null rather than an empty
        // list, so callers must check for null before iterating.
        if (areaIDs is null || !areaIDs.Any())
        {
            return null;
        }

        var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddCustomParameter("IDS", string.Join(",", areaIDs));

        // Returns one "object_type" string per result row; any removal of duplicates is up to the
        // command text.
        return command.ExecuteForValues<string>("object_type");
    }
}
