/*
 * Runs one export action and records the given description as a failure when PostgreSQL raises the
 * single SQLSTATE listed; any other error propagates to the caller.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    public class NpgSqlCommentsExportExceptionHandler : ICommentsExportExceptionHanlder
    {
        public void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            try
            {
                action.Invoke();
            }
            catch (Npgsql.PostgresException ex)
            {
                // Only this exact SQLSTATE is recorded. Other PostgresException values are
                // rethrown with their original stack, and non-Postgres exceptions are never caught
                // here.
                if (ex.SqlState.Equals("42P01"))
                {
                    objectsFailureList.Add(description);
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
