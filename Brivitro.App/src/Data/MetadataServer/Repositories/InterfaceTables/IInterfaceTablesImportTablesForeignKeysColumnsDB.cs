using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;

/// <summary>
/// Data access of InterfaceTablesImportTablesForeignKeysColumnsDB.
/// </summary>
public interface IInterfaceTablesImportTablesForeignKeysColumnsDB : IRepository<ImportTablesForeignKeysColumns>
{
}
