/*
 * Pairs a column with either a parent table or a parent report.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class ColumnWithParentObjectModel
{
    public ExtendedBaseElementModel Column { get; init; }
    public BaseAssetModel ParentTable { get; init; }
    public BaseAssetModel ParentReport { get; init; }

    /// <summary>
    /// Prefers ParentTable and falls back to ParentReport. For example, a null table with a set
    /// report returns the report, and if both are null the result is null.
    /// </summary>
    public BaseAssetModel Parent => ParentTable is not null ? ParentTable : ParentReport;
}
