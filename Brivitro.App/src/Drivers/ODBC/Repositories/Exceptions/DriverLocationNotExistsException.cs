/*
 * Internal message-only exception type that callers can tell apart from other driver errors by
 * catching its type.
 */
using System;

namespace Brivitro.App.Drivers.ODBC.Repositories.Exceptions
{
    class DriverLocationNotExistsException : Exception
    {
        public DriverLocationNotExistsException(string msg) : base(msg)
        {
        }
    }
}
