/*
 * Repository for ImportDataLineage entities over RepositoryDbContext; it declares only a
 * constructor, so all its operations come from the generic Repository base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;
public sealed class InterfaceTablesImportDataLineageDB : Repository<ImportDataLineage>, IInterfaceTablesImportDataLineageDB
{
    public InterfaceTablesImportDataLineageDB(RepositoryDbContext context) : base(context)
    {
    }
}
