/*
 * Checks object repository data before a run and returns a success or failure Result that carries
 * no value.
 */
using Brivitro.DataQuality.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services;

internal interface IRuleInstanceRunValidator
{
    Result Validate(RuleInstanceObjectRepositoryData objectRepositoryData);
}
