/*
 * Presenter for IDatabaseConnectionProviderView. Its SetParameters mirrors the view's but leaves
 * out the DBMS grid model. It reports whether the connection was tested locally or on an agent,
 * and GetDatabaseRow returns an IDatabaseRow.
 */
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Forms;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.Scheduler.Presenters
{
    public interface IDatabaseConnectionProviderPresenter : IBasePresenter<IDatabaseConnectionProviderView>, IDisposable
    {
        bool ConnectionTestedLocally { get; }
        bool ConnectionTestedOnAgent { get; }
        void SetParameters(int databaseId, string databaseTitle,
                           SharedDatabaseTypeEnum.DatabaseType? databaseTypeOriginal,
                           IDatabaseRow databaseRow = null, bool showImportOptions = false);
        IDatabaseRow GetDatabaseRow();
    }
}
