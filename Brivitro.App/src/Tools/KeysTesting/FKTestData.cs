/*
 * Lazily resolves the connected database row and the command set for one object whose keys are
 * being tested, then keeps both. GetCommandSet gets the row through GetDatabaseRow and maps the
 * row's type and custom-connector flag to a profiling database type. It builds connection data
 * from that type and asks the commands factory for a command set with the standard timeout. Both
 * results are cached in fields, so later calls return the same instances and ignore the arguments
 * passed in. CloseConnection acts on the cached row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Brivitro.DataSources.Commands;
using Brivitro.Shared.Enums;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.App.DataProfiling.Tools;
using DevExpress.XtraSplashScreen;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.App.Classes.Synchronize;
using Brivitro.DataSources.Factories;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Base.Models;

namespace Brivitro.App.Tools.KeysTesting
{
    public class FKTestData
    {
        /// <summary>
        /// Filled by the first GetCommandSet call and returned unchanged after that.
        /// </summary>
        CommandsSet commandsSet;
        /// <summary>
        /// Filled by the first GetDatabaseRow call and shared with GetCommandSet and
        /// CloseConnection.
        /// </summary>
        DatabaseRow databaseRow;

        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public int? ObjectId { get; set; }
        public int? DatabaseId { get; set; }
        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }
        public List<string> Columns { get; set; }
        public List<PKFKColumn> PKFKColumns { get; } = new List<PKFKColumn>();

        public CommandsSet GetCommandSet(IExceptionHandler exceptionHandler, Form owner = null, SplashScreenManager splashScreenManager = null)
        {
            if (this.commandsSet == null)
            {
                DatabaseRow databaseRow = this.GetDatabaseRow(exceptionHandler, owner, splashScreenManager);
                // The row comes from the cache when one exists, so a command set built later still
                // uses the row that was fetched first.
                ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseRow.Type, databaseRow.IsCustomConnector);
                IConnectionData connectionData = ConnectionDataHelper.Get(profilingDatabaseType, databaseRow);
                CommandsSet commandsSet = CommandsFactory.GetDbConnectionCommands(profilingDatabaseType, connectionData, CommandsWithTimeout.Timeout, databaseRow?.Connection);
                this.commandsSet = commandsSet;
            }
            return commandsSet;
        }

        public DatabaseRow GetDatabaseRow(IExceptionHandler exceptionHandler, Form owner = null, SplashScreenManager splashScreenManager = null)
        {
            return this.GetDatabaseRow(null, exceptionHandler, owner, splashScreenManager);
        }

        /// <summary>
        /// DatabaseId must have a value, because .Value is read on both branches. The given row is
        /// reused only when its Id equals DatabaseId. For example, a row with Id 4 and a DatabaseId
        /// of 7 is ignored, and null is passed instead.
        /// </summary>
        public DatabaseRow GetDatabaseRow(DatabaseRow dbRow, IExceptionHandler exceptionHandler, Form owner = null, SplashScreenManager splashScreenManager = null)
        {
            if (this.databaseRow == null)
            {
                if (dbRow != null && this.DatabaseId == dbRow.Id)
                {
                    this.databaseRow = DataProfiler.ReturnConnectedDatabaseRow(dbRow, this.DatabaseId.Value, this.DatabaseType, owner: owner, exceptionHandler: exceptionHandler, splashScreenManager: splashScreenManager);
                }
                else
                {
                    this.databaseRow = DataProfiler.ReturnConnectedDatabaseRow(null, this.DatabaseId.Value, this.DatabaseType, owner: owner, exceptionHandler: exceptionHandler, splashScreenManager: splashScreenManager);
                }
            }
            return this.databaseRow;
        }

        /// <summary>
        /// Does nothing when no row has been fetched yet.
        /// </summary>
        public void CloseConnection()
        {
            this.databaseRow?.CloseSSHConnection();
        }
    }
}
