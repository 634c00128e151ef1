/*
 * Repository for ImportReports entities over RepositoryDbContext; it adds nothing beyond its
 * constructor, so every operation comes from the generic Repository base.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.InterfaceTables;
public sealed class InterfaceTablesImportReportsDB : Repository<ImportReports>, IInterfaceTablesImportReportsDB
{
    public InterfaceTablesImportReportsDB(RepositoryDbContext context) : base(context)
    {
    }
}
