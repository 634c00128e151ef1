/*
 * Runs one export action and records its description as a failure whenever anything is thrown.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    class SnowflakeCommentsExceptionHandler : ICommentsExportExceptionHanlder
    {
        public void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception)
            {
                objectsFailureList.Add(description);
            }
        }
    }
}
