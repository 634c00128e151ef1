using Brivitro.DataQuality.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.DataQuality.Services;

/// <summary>
/// Provides methods for preparing object repository data needed by rule instances.
/// </summary>
public interface IObjectRepositoryDataProvider
{
    /// <summary>
    /// Provides object data based on given object metadata repository identifier (object_id) and SharedObjectTypeEnum.ObjectType that is
    /// object type based on metadata repository object type (e.g. P for stored procedure, V for view).
    /// </summary>
    Result<RuleInstanceObjectRepositoryData> GetObjectRepositoryData(int objectId, string objectType, SharedDatabaseTypeEnum.DatabaseType databaseType, bool isCustomConnector = false);
}
