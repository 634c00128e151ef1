/*
 * Exposes a report row and its repository as an IDashboard; the constructor only forwards both to
 * ReportLikeBaseObject, which supplies all behaviour.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Dashboard : ReportLikeBaseObject, Brivitro.App.DataRepository.Models.IDashboard
    {
        public Dashboard(DbRepository repository, Brivitro.Model.Data.Reports.ReportObject row) : base(repository, row)
        {
        }
    }
}
