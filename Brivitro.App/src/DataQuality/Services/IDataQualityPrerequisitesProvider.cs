using Brivitro.App.Classes.Synchronize;
using Brivitro.DataQuality.Models;

namespace Brivitro.App.DataQuality.Services;

/// <summary>
/// Provides prerequisites needed by <see cref="Brivitro.DataQuality"/>.
/// </summary>
public interface IDataQualityPrerequisitesProvider
{
    /// <summary>
    /// Prepares prerequisites based on given database connection DataContext.
    /// </summary>
    DataQualityPrerequisites PreparePrerequisites(DatabaseRow databaseRow);
}
