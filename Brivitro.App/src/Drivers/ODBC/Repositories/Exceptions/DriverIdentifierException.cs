/*
 * Internal exception type that only passes its message on to Exception.
 */
using System;

namespace Brivitro.App.Drivers.ODBC.Repositories.Exceptions
{
    class DriverIdentifierException : Exception
    {
        public DriverIdentifierException(string msg) : base(msg)
        {
        }
    }
}
