/*
 * Declares a repository contract that extends the non-generic IRepository, with a single member
 * that takes a database id and an update id and returns nothing.
 */
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.Import.Enums;
using Brivitro.Import.Models;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.CustomFields;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IImportTablesDB : IRepository
    {
        void TruncateImportTables(int databaseId, int updateId);
    }
}
