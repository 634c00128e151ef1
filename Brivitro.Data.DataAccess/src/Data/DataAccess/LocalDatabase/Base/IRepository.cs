/*
 * Generic repository contract over an entity class T, extending the non-generic IRepository. It
 * exposes an IQueryable for custom queries, deletes by id, entity or predicate, sync and async get
 * and insert, range and bulk operations, and predicate-based set-property updates.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Base
{
    public interface IRepository<T> : IRepository where T : class
    {
        IQueryable<T> Query();

        void Delete(int id);
        void Delete(IEnumerable<int> ids);
        void Delete(T entityToDelete);
        void Delete(IEnumerable<T> entitiesToDelete);
        void DeleteWhere(Expression<Func<T, bool>> predicate);

        T Get(int id);
        Task<T> GetAsync(int id);
        
        IEnumerable<T> GetAll();
        Task<IEnumerable<T>> GetAllAsync();

        void Insert(T entity);
        Task InsertAsync(T entity);

        void Update(T entityToUpdate);

        void InsertRange(IEnumerable<T> entities);

        void UpdateRange(IEnumerable<T> entitiesToUpdate);
        /// <summary>
        /// setIdentity has no default, so every caller states it explicitly.
        /// </summary>
        void BulkInsert(List<T> entities, bool setIdentity);
        Task BulkInsertAsync(List<T> entities, bool setIdentity);
        /// <summary>
        /// These two overloads are fixed to Columns and Triggers rather than T, so every
        /// implementation must supply them whatever its entity type.
        /// </summary>
        Columns AttachEntity(Columns entity);
        Triggers AttachEntity(Triggers entity);

        /// <summary>
        /// updatedProperties is a params array, so a caller may list any number of property
        /// selectors, or none.
        /// </summary>
        void SetPropertiesModified(T entity, params Expression<Func<T, object>>[] updatedProperties);

        /// <summary>
        /// updateExpression uses EF Core's SetPropertyCalls builder, so it is written as chained
        /// SetProperty calls.
        /// </summary>
        void UpdateWhere(Expression<Func<T, bool>> predicate, Expression<Func<SetPropertyCalls<T>, SetPropertyCalls<T>>> updateExpression);
    }
}
