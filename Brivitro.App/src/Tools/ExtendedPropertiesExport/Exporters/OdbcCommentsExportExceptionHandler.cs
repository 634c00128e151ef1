/*
 * Runs one export action through ODBC and records the description as a failure when the first
 * driver error carries one of two listed SQLSTATE codes; every other error is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    public class OdbcCommentsExportExceptionHandler : ICommentsExportExceptionHanlder
    {
        public void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            try
            {
                action.Invoke();
            }catch(OdbcException ex)
            {
                // Only the first entry in the error collection decides the outcome, even when the
                // driver reports several.
                var error = ex.Errors[0];
                if(error == null)
                {
                    throw;
                }

                // These two codes add the description to the failure list and let the export
                // continue; any other state is rethrown.
                if (error.SQLState.Equals("42S02") || error.SQLState.Equals("42704"))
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
