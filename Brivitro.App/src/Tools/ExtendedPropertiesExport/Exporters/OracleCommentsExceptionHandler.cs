/*
 * Runs one export action and records the description as a failure for three listed Oracle error
 * codes, but only when they arrive wrapped inside the universal provider's exception.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    public class OracleCommentsExceptionHandler : ICommentsExportExceptionHanlder
    {
        public void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            try
            {
                action.Invoke();
            }
            catch (Devart.Data.Universal.UniException ex)
            {
                // Only a UniException whose inner exception is an OracleException is inspected.
                // Any other inner exception is rethrown unchanged.
                if(!(ex.InnerException is Devart.Data.Oracle.OracleException oracleException))
                {
                    throw;
                }

                // These three numeric codes add the description to the failure list; any other
                // Oracle code is rethrown.
                if (oracleException.Code == 942 || oracleException.Code == 904 || oracleException.Code == 1031)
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
