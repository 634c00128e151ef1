/*
 * Bundles the data quality command set and the query builder helpers into one object whose values
 * are set only during initialization.
 */
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataQuality.Models;

public class DataQualityPrerequisites
{
    public IDataQualityCommandsSet DataQualityCommandsSet { get; init; }
    public IQueryBuilderHelpers QueryBuilderHelpers { get; init; }
}
