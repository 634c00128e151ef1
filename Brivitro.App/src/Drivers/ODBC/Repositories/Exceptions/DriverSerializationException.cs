/*
 * Internal exception type that only passes its message on to Exception.
 */
using System;

namespace Brivitro.App.Drivers.ODBC.Repositories.Exceptions
{
    class DriverSerializationException : Exception
    {
        public DriverSerializationException(string msg) : base(msg)
        {
        }
    }
}
