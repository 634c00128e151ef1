/*
 * A unit of work that switches its context manager to a separate temporary context on the same
 * database connection.
 */
using AutoMapper;
using Brivitro.App.DataRepository;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Data.MetadataServer
{
    public sealed class ConcurrentUnitOfWork : UnitOfWork, IConcurrentUnitOfWork
    {
        public ConcurrentUnitOfWork(
            IRepositoryDbContextManager repositoryDbContextManager,
            IMapper mapper
            ) : base(repositoryDbContextManager, mapper)
        {
            // Reads the connection string from the manager's current DbContext so the temporary
            // context targets the same database.
            this.repositoryDbContextManager.UseTemporaryContext(((DbContext)repositoryDbContextManager.DbContext).Database.GetConnectionString());
        }
    }
}
