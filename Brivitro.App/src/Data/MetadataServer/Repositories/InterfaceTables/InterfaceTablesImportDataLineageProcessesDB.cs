/*
 * Repository for ImportDataLineageProcesses entities bound to RepositoryDbContext; apart from its
 * constructor it adds no members, leaving every operation to the generic Repository base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;
public sealed class InterfaceTablesImportDataLineageProcessesDB : Repository<ImportDataLineageProcesses>, IInterfaceTablesImportDataLineageProcessesDB
{
    public InterfaceTablesImportDataLineageProcessesDB(RepositoryDbContext context) : base(context)
    {
    }
}
