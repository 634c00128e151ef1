using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Reports;

namespace Brivitro.App.DataRepository.Repositories.DbModels;

/// <summary>
/// Class represents Visualization model, with data taken from the database.
/// </summary>
internal class Visualization : ReportLikeBaseObject, IVisualization
{
    /// <summary>
    /// Takes a report row rather than a table row, so the report-like base applies.
    /// </summary>
    public Visualization(DbRepository repository, ReportObject row) : base(repository, row)
    {

    }
}
