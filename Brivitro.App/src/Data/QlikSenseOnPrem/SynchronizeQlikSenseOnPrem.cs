/*
 * Counts on-premises Qlik Sense apps and sheets for synchronization, using the stream list and
 * counting helpers of the base class. Counting runs once per instance: a flag records the first
 * successful pass, and later calls return immediately.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.QlikSense;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.QlikSenseConnector;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Brivitro.Shared.Enums;
using System;
using Stream = Brivitro.QlikSenseConnector.Models.QlikSenseObjects.Stream;

namespace Brivitro.App.Data.QlikSenseOnPrem
{
    public class SynchronizeQlikSenseOnPrem : SynchronizeQlikSense
    {
        public SynchronizeQlikSenseOnPrem(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        { }

        /// <summary>
        /// This expression is re-evaluated on every access and resolves the client from the import
        /// row's connection.
        /// </summary>
        protected override IQlikSenseClient QlikSenseClient => CommandsWithTimeout.QlikSenseOnPrem(SynchronizeParameters.ImportDatabaseRow.Connection);

        private bool CountObjectsExecuted { get; set; } = false;

        public override bool CountObjects(ImportQuery query)
        {
            try
            {
                // Repeat calls report success without counting again.
                if (CountObjectsExecuted)
                    return true;

                foreach (Stream stream in Streams)
                {
                    // Streams that are null or have no name are skipped.
                    if (stream != null && !string.IsNullOrEmpty(stream.Name))
                    {
                        ReadCount(SharedObjectTypeEnum.ObjectType.SenseApp, stream.Name, 1);
                        ReadCount(SharedObjectTypeEnum.ObjectType.SenseSheet, stream.Name, 1);
                    }
                }
                // Apps and sheets are also counted once under the fixed name "Unpublished",
                // whatever the stream list holds.
                ReadCount(SharedObjectTypeEnum.ObjectType.SenseApp, "Unpublished", 1);
                ReadCount(SharedObjectTypeEnum.ObjectType.SenseSheet, "Unpublished", 1);
                // The flag is set only after every count finishes, so an exception leaves it false
                // and a later call starts over.
                CountObjectsExecuted = true;
                return true;
            }
            catch (Exception ex)
            {
                // The handler is optional, and a failure is reported to the caller as false.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager, null);
                return false;
            }
        }
    }
}
