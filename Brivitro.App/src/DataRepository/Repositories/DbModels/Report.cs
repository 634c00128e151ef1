/*
 * Wraps a ReportObject row as an IReport; the constructor hands the row and DbRepository to
 * ReportLikeBaseObject, which supplies every member.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Reports;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Report : ReportLikeBaseObject, IReport
    {
        public Report(DbRepository repository, ReportObject row)
            : base(repository, row)
        {
        }
    }
}
