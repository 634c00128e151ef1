using Brivitro.DataQuality.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.DataQuality.Services;

/// <summary>
/// Provides methods for saving rule run results.
/// </summary>
public interface IDataQualityRuleRunSaveService
{
    /// <summary>
    /// Saves result of rule run, updates rule's progress (if given rule didn't fail), and updates dq rule status
    /// based on given rule run result.
    /// </summary>
    void SaveRunResult(DqRuleInstances columnRule, int databaseId, DataQualityRuleInstanceRun ruleInstanceRun);
}
