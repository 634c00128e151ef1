using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;

/// <summary>
/// Data access of InterfaceTablesImportTablesKeysColumnsDB.
/// </summary>
public interface IInterfaceTablesImportTablesKeysColumnsDB : IRepository<ImportTablesKeysColumns>
{
}
