using System;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.DataRepository
{
    /// <summary>
    /// Holds the repository context a unit of work uses and points it at a connection string. The
    /// first context is the factory's shared one; Configure, Reconnect and UseTemporaryContext
    /// replace it with a new context from the factory that uses the given connection string.
    /// </summary>
    public class RepositoryDbContextManager : IRepositoryDbContextManager, IDisposable
    {
        private readonly IRepositoryDbContextFactory repositoryDbContextFactory;
        /// <summary>
        /// The context that UseTemporaryContext put aside; it is restored when this manager is
        /// disposed.
        /// </summary>
        private RepositoryDbContext contextToRestore;
        private bool usesTemporaryContext;

        public RepositoryDbContextManager(IRepositoryDbContextFactory repositoryDbContextFactory)
        {
            this.repositoryDbContextFactory = repositoryDbContextFactory;
            DbContext = repositoryDbContextFactory.Create();
        }

        public RepositoryDbContext DbContext { get; private set; }

        /// <summary>
        /// The old instance is not disposed: whoever else holds it can go on using it.
        /// </summary>
        public bool Configure(string connectionString)
        {
            DbContext = CreateContext(connectionString);
            return true;
        }

        /// <summary>
        /// Returns false and keeps the current context when it already uses this connection string.
        /// </summary>
        public bool Reconnect(string newConnectionString)
        {
            if (DbContext != null && DbContext.Database.GetConnectionString() == newConnectionString)
            {
                return false;
            }

            RepositoryDbContext oldContext = DbContext;
            DbContext = CreateContext(newConnectionString);
            oldContext?.Dispose();
            return true;
        }

        /// <summary>
        /// Gives this manager a context of its own, so work through it does not share the change
        /// tracker or connection of the current context; Dispose disposes it and restores the
        /// previous one.
        /// </summary>
        public bool UseTemporaryContext(string connectionString)
        {
            RepositoryDbContext temporaryContext = CreateContext(connectionString);
            if (usesTemporaryContext)
            {
                DbContext.Dispose();
            }
            else
            {
                contextToRestore = DbContext;
                usesTemporaryContext = true;
            }
            DbContext = temporaryContext;
            return true;
        }

        public void Dispose()
        {
            if (usesTemporaryContext)
            {
                DbContext?.Dispose();
                DbContext = contextToRestore;
                contextToRestore = null;
                usesTemporaryContext = false;
            }
        }

        private RepositoryDbContext CreateContext(string connectionString)
        {
            RepositoryDbContext context = repositoryDbContextFactory.CreateTemporary();
            context.Database.SetConnectionString(connectionString);
            return context;
        }
    }
}
