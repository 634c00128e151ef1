using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;

/// <summary>
/// Data access of InterfaceTablesImportTablesDB.
/// </summary>
public interface IInterfaceTablesImportTablesDB : IRepository<ImportTables>
{
}
