/*
 * Connection-setup view for one database: SetParameters supplies the id, title, original type and
 * DBMS grid model, plus an optional existing row and an import-options switch. The view exposes
 * the current DatabaseRow and whether the connection was tested locally or on an agent. The agent
 * test is an event returning Task<Result>.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Forms
{
    public interface IDatabaseConnectionProviderView : Brivitro.App.Common.IBaseView
    {
        event Func<DatabaseRow, CancellationToken, Task<Result>> TestConnectionOnAgent;
        void SetParameters(int databaseId, string databaseTitle, SharedDatabaseTypeEnum.DatabaseType? databaseTypeOriginal,DBMSGridModel gridModel, IDatabaseRow databaseRow = null,bool showImportOptions = false);
        DatabaseRow CurrentDatabaseRow { get; }
        bool ConnectionTestedLocally { get; }
        bool ConnectionTestedOnAgent { get; }
    }
}
