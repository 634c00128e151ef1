using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;
/// <summary>
/// Plain base repository over the ImportTablesForeignKeysColumns staging table. It has no members of its own.
/// </summary>
public sealed class InterfaceTablesImportTablesForeignKeysColumnsDB : Repository<ImportTablesForeignKeysColumns>, IInterfaceTablesImportTablesForeignKeysColumnsDB
{
    public InterfaceTablesImportTablesForeignKeysColumnsDB(RepositoryDbContext context) : base(context)
    {
    }
}
