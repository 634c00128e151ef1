/*
 * Event data with one writable flag for whether a button should be enabled.
 */
using System;

namespace Brivitro.App.Data.EventArgsDef;
internal class ObjectTypeEventArgs : EventArgs
{
    public bool IsButtonEnabled { get; set; }
    public ObjectTypeEventArgs(bool isSynchButtonEnabled)
    {
        IsButtonEnabled = isSynchButtonEnabled;
    }
}
