/*
 * Generic Entity Framework Core repository that gives every table repository one shared set of
 * read, insert, update and delete operations over a single DbSet<T> drawn from a
 * RepositoryDbContext. Insert, Update, Remove and Attach calls only stage changes in the context's
 * change tracker, so nothing reaches the database until the caller saves that context.
 * DeleteWhere, UpdateWhere and the bulk inserts instead write to the database at once and bypass
 * the tracker. Entities that implement IMetadata get CreatedBy and ModifiedBy filled from
 * LoginStrategy.GetUserName() on insert, and ModifiedBy on update. The non-generic base class
 * holds the context shared by all of these methods.
 */
using AutoMapper.Configuration.Annotations;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Commands;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using EFCore.BulkExtensions;
using DataAccessHelper = Brivitro.Data.DataAccess.DataAccessHelper;
using System.Linq.Expressions;

namespace Brivitro.Data.DataAccess.LocalDatabase.Base
{
    public abstract class Repository<T> : Repository, IRepository<T> where T : class
    {
        /// <summary>
        /// Resolved once in the constructor, so every method of one repository works on the same
        /// set from the same context.
        /// </summary>
        protected readonly DbSet<T> table;

        protected Repository(RepositoryDbContext context) : base(context)
        {
            table = context.Set<T>();
        }

        /// <summary>
        /// Returns the set itself, so callers can compose further LINQ that runs as SQL only when
        /// enumerated.
        /// </summary>
        public IQueryable<T> Query()
        {
            return table;
        }

        /// <summary>
        /// Loads every row of the table into memory in one query.
        /// </summary>
        public IEnumerable<T> GetAll()
        {
            return table.ToList();
        }

        public async Task<IEnumerable<T>> GetAllAsync()
        {
            return await table.ToListAsync();
        }

        /// <summary>
        /// Find first looks among entities already tracked by the context and only then queries the
        /// database; it returns null when no row has this key.
        /// </summary>
        public T Get(int id)
        {
            return table.Find(id);
        }

        public async Task<T> GetAsync(int id)
        {
            return await table.FindAsync(id);
        }

        /// <summary>
        /// CreatedBy and ModifiedBy both receive the same current user name; the entity is marked
        /// Added and written on save.
        /// </summary>
        public virtual void Insert(T entity)
        {
            if(entity is IMetadata databaseTableWithMetadata)
                databaseTableWithMetadata.CreatedBy = databaseTableWithMetadata.ModifiedBy = LoginStrategy.GetUserName();
            table.Add(entity);
        }

        public virtual void InsertRange(IEnumerable<T> entities)
        {
            // Materialised first, so the objects stamped below are the same instances that are
            // added; a lazy sequence enumerated twice could yield fresh, unstamped objects.
            var entitiesEnumerable = entities.ToList();
            foreach (var entity in entitiesEnumerable) 
                if (entity is IMetadata databaseTableWithMetadata)
                    databaseTableWithMetadata.CreatedBy = databaseTableWithMetadata.ModifiedBy = LoginStrategy.GetUserName();
            table.AddRange(entitiesEnumerable);
        }

        public virtual async Task InsertAsync(T entity)
        {
            if(entity is IMetadata databaseTableWithMetadata)
                databaseTableWithMetadata.CreatedBy = databaseTableWithMetadata.ModifiedBy = LoginStrategy.GetUserName();
            await table.AddAsync(entity);
        }

        public virtual void Delete(int id)
        {
            table.DeleteByKey(id);
        }

        /// <summary>
        /// Issues one key-based delete per id; an empty sequence does nothing.
        /// </summary>
        public virtual void Delete(IEnumerable<int> ids)
        {
            foreach (var databaseId in ids)
                Delete(databaseId);
        }

        public virtual void Delete(T entityToDelete)
        {
            // A detached entity is attached first so that Remove marks this instance as Deleted,
            // and the row goes away on save.
            if (context.Entry(entityToDelete).State == EntityState.Detached)
                table.Attach(entityToDelete);
            table.Remove(entityToDelete);
        }

        public virtual void Delete(IEnumerable<T> entitiesToDelete)
        {
            foreach (T entity in entitiesToDelete)
                Delete(entity);
        }

        public virtual void DeleteWhere(Expression<Func<T, bool>> expression)
        {
            // ExecuteDelete runs a SQL DELETE immediately, without SaveChanges, and leaves already
            // tracked entities untouched.
            table.Where(expression).ExecuteDelete();
        }

        /// <summary>
        /// Only ModifiedBy is stamped; setting the state to Modified flags every property, so on
        /// save the whole row, CreatedBy included, is overwritten with the values this object
        /// holds.
        /// </summary>
        public virtual void Update(T entityToUpdate)
        {
            if(entityToUpdate is IMetadata databaseTableWithMetadata)
                databaseTableWithMetadata.ModifiedBy = LoginStrategy.GetUserName();
            table.Attach(entityToUpdate);
            context.Entry(entityToUpdate).State = EntityState.Modified;
        }
        
        public virtual void UpdateRange(IEnumerable<T> entitiesToUpdate)
        {
            var entitiesEnumerable = entitiesToUpdate.ToList();
            foreach (var entity in entitiesEnumerable) 
                if (entity is IMetadata databaseTableWithMetadata)
                    databaseTableWithMetadata.ModifiedBy = LoginStrategy.GetUserName();
            table.UpdateRange(entitiesEnumerable);
        }

        /// <summary>
        /// The bulk copy checks constraints and fires triggers; with setIdentity true, generated
        /// identity values are read back into the entities. No metadata stamping happens here.
        /// </summary>
        public async Task BulkInsertAsync(List<T> entities, bool setIdentity)
        {
            BulkConfig bulkConfig = new BulkConfig()
            {
                SetOutputIdentity = setIdentity,
                SqlBulkCopyOptions = SqlBulkCopyOptions.CheckConstraints | SqlBulkCopyOptions.FireTriggers
            };
            await context.BulkInsertAsync(entities, bulkConfig);
        }

        public void BulkInsert(List<T> entities, bool setIdentity)
        {
            BulkConfig bulkConfig = new BulkConfig()
            {
                SetOutputIdentity = setIdentity,
                SqlBulkCopyOptions = SqlBulkCopyOptions.CheckConstraints | SqlBulkCopyOptions.FireTriggers
            };
            context.BulkInsert(entities, bulkConfig);
        }

        /// <summary>
        /// Avoids tracking two instances with one key: if a Columns object with the same ColumnId
        /// is already tracked, that tracked object is returned and the argument stays detached;
        /// otherwise the argument is attached and returned.
        /// </summary>
        public Columns AttachEntity(Columns entity)
        {
            if (context.ChangeTracker.Entries<Columns>()?
                    .FirstOrDefault(entityEntry => entityEntry.Entity?.ColumnId == entity?.ColumnId)?
                    .Entity == null)
                context.Set<Columns>().Attach(entity);
            return context.ChangeTracker.Entries<Columns>()?
                       .FirstOrDefault(entityEntry => entityEntry.Entity?.ColumnId == entity?.ColumnId)?
                       .Entity ??
                   entity;
        }


        /// <summary>
        /// Same pattern as the Columns overload, keyed by TriggerId.
        /// </summary>
        public Triggers AttachEntity(Triggers entity)
        {
            if (context.ChangeTracker.Entries<Triggers>()?
                    .FirstOrDefault(entityEntry => entityEntry.Entity?.TriggerId == entity?.TriggerId)?
                    .Entity == null)
                context.Set<Triggers>().Attach(entity);
            return context.ChangeTracker.Entries<Triggers>()?
                       .FirstOrDefault(entityEntry => entityEntry.Entity?.TriggerId == entity?.TriggerId)?
                       .Entity ??
                   entity;
        }

        /// <summary>
        /// Flags only the listed properties, so a save of a tracked unchanged entity updates just
        /// those columns.
        /// </summary>
        public void SetPropertiesModified(T entity, params Expression<Func<T, object>>[] updatedProperties)
        {
            foreach (var expression in updatedProperties)
                context.Entry(entity).Property(expression).IsModified = true;
        }

        public void UpdateWhere(
            Expression<Func<T, bool>> predicate,
            Expression<Func<SetPropertyCalls<T>, SetPropertyCalls<T>>> updateExpression)
        {
            // ExecuteUpdate performs one set-based SQL UPDATE immediately, outside the change
            // tracker.
            table.Where(predicate).ExecuteUpdate(updateExpression);
        }
    }

    /// <summary>
    /// Holds the context shared by the generic methods and exposes the command set from
    /// DataAccessHelper.
    /// </summary>
    public abstract class Repository : IRepository
    {
        protected readonly RepositoryDbContext context;

        protected Repository(RepositoryDbContext context)
        {
            this.context = context;
        }

        protected CommandsSetBase Commands => DataAccessHelper.Commands;
    }
}
