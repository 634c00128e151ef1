/*
 * Declares a repository over TablesStats whose one added member returns a where-filter string
 * built from a table id and a stats source name.
 */
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface ITableStatsDB : IRepository<TablesStats>
    {
        string SelectStatsWhereFilter(int tableId, string statsSource);
    }
}
