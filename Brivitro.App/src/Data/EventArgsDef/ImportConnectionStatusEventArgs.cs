/*
 * Event data that adds a SynchronizeDatabase instance to the connection result; the private setter
 * fixes that instance at construction.
 */
namespace Brivitro.App.Data.EventArgsDef
{
    public class ImportConnectionStatusEventArgs : ConnectionStatusEventArgs
    {
        public SynchronizeDatabase SynchronizeOrchestrator { get; private set; }

        public ImportConnectionStatusEventArgs(bool isSuccessful,
            SynchronizeDatabase synchronizeOrchestrator)
            : base(isSuccessful)
        {
            this.SynchronizeOrchestrator = synchronizeOrchestrator;
        }
    }
}
