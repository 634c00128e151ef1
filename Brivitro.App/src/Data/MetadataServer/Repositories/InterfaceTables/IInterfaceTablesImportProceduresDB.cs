using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;

/// <summary>
/// Data access of InterfaceTablesImportProceduresDB.
/// </summary>
public interface IInterfaceTablesImportProceduresDB : IRepository<ImportProcedures>
{
}
