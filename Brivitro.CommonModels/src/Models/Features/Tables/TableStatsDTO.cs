/*
 * Holds usage statistics for a table. All fields except Percentage are nullable, so a missing
 * statistic stays null instead of zero.
 */
using System;

namespace Brivitro.CommonModels.Models.Features.Tables;

public class TableStatsDTO
{
    /// <summary>
    /// Not nullable, so it reads 0 when it is never assigned.
    /// </summary>
    public double Percentage { get; set; }
    public long? RowCount { get; set; }
    public DateTime? LastUserQuery { get; set; }
    public int? NumberOfQueries { get; set; }
    public DateTime? LastUserUpdate { get; set; }
    public int? NumberOfUpdates { get; set; }
    public DateTime? LastLoadTime { get; set; }
    public DateTime? StatisticsDateTime { get; set; }
}
