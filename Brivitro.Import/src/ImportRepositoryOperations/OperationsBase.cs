/*
 * Gives each repository operations class the shared EF context and two helpers that hand raw SQL
 * to EF Core after SqlParametersUtils.SetCorrectDbNullValues has processed the parameter list.
 */
using Brivitro.Import.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.ImportRepositoryOperations
{
    class OperationsBase
    {
        protected RepositoryDbContext Context { get; set; }

        public OperationsBase(RepositoryDbContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Returns the affected row count reported by EF Core.
        /// </summary>
        protected int ExecuteSqlRaw(string command, List<SqlParameter> sqlParameters, string methodName)
        {
            SqlParametersUtils.SetCorrectDbNullValues(sqlParameters);
            return Context.Database.ExecuteSqlRaw(command, sqlParameters.ToArray());
        }

        /// <summary>
        /// The query is deferred: the SQL runs only when the caller enumerates the result, for
        /// example with FirstOrDefault.
        /// </summary>
        protected IQueryable<TResult> SqlQueryRaw<TResult>(string command, List<SqlParameter> sqlParameters)
        {
            SqlParametersUtils.SetCorrectDbNullValues(sqlParameters);
            return Context.Database.SqlQueryRaw<TResult>(command, sqlParameters.ToArray());
        }
    }  
}
