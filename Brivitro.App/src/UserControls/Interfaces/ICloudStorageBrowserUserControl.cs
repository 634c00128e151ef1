/*
 * Disposable cloud storage browser control that raises SelectedItemsChanged, reports whether an
 * item is selected, clears its nodes and returns a result object.
 */
using Brivitro.App.Helpers.CloudStorage;
using Brivitro.App.Classes.Synchronize;
using System;
using Brivitro.App.Import.CloudStorage;

namespace Brivitro.App.UserControls.Interfaces;

public interface ICloudStorageBrowserUserControl : IDisposable
{
    event EventHandler SelectedItemsChanged;
    bool IsSelectedItem { get; }
    void ClearNodes();
    ICloudStorageResultObject GetResult();
}
