using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;

/// <summary>
/// Data access of InterfaceTablesImportDataLineageProcessesDB.
/// </summary>
public interface IInterfaceTablesImportDataLineageProcessesDB : IRepository<ImportDataLineageProcesses>
{
}
