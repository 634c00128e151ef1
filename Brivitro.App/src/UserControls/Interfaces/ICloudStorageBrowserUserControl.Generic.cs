/*
 * Typed cloud storage browser whose Init takes a TConnection, a database row and browser info.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.CloudStorage;

namespace Brivitro.App.UserControls.Interfaces;

public interface ICloudStorageBrowserUserControl<TConnection> : ICloudStorageBrowserUserControl
{
    void Init(TConnection storageConnection, DatabaseRow databaseRow, CloudStorageBrowserInfo browserInfo);
}
