/*
 * Event data reporting whether a connection attempt succeeded; the flag stays writable after
 * construction.
 */
using System;

namespace Brivitro.App.Data.EventArgsDef
{
    public class ConnectionStatusEventArgs : EventArgs
    {
        public ConnectionStatusEventArgs(bool isSuccessful)
        {
            IsSuccessful = isSuccessful;
        }

        public bool IsSuccessful { get; set; }
    }
}
