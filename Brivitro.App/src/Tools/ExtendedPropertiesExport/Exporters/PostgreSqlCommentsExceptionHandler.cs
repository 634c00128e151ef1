/*
 * Runs one export action and records the description as a failure when PostgreSQL reports that
 * something does not exist; any other Postgres error propagates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    public class PostgreSqlCommentsExceptionHandler : ICommentsExportExceptionHanlder
    {
        public void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            try
            {
                action.Invoke();
            }
            catch (Npgsql.PostgresException ex)
            {
                // Matching uses the message text, not the SQLSTATE, so any missing object named in
                // the message is recorded, whether table, column or schema.
                if (ex.Message.Contains("does not exist"))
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
