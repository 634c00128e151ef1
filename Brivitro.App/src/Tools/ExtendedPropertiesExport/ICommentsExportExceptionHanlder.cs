/*
 * Contract that runs an action while being given a list of failed DBDescription entries and the
 * current description.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.App.Tools.ExtendedPropertiesExport
{
    public interface ICommentsExportExceptionHanlder
    {
        void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description);
    }
}
