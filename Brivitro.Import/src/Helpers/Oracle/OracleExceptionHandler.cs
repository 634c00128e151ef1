using Oracle.ManagedDataAccess.Client;
using System;

namespace Brivitro.Import.Helpers.Oracle
{
    public static class OracleExceptionHandler
    {
        /// <summary>
        /// Maps an Oracle failure to a message for the user by its ORA number; anything else
        /// returns the exception message.
        /// </summary>
        public static string GetExceptionMessage(Exception exception)
        {
            if (exception is OracleException oracleException)
            {
                switch (oracleException.Number)
                {
                    case 1017: // invalid username/password
                        return "Unable to connect to database." + Environment.NewLine + "Check login and password and try again.";
                    case 12154: // could not resolve the connect identifier
                    case 12514: // listener does not know of the service
                        return "Unable to connect to database." + Environment.NewLine + "Check service name and try again.";
                    case 12541: // no listener
                    case 12170: // connect timeout
                        return "Unable to connect to database." + Environment.NewLine + "Check host and port and try again.";
                }
            }

            return exception.Message;
        }
    }
}
