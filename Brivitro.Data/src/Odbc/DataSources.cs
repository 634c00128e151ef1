/*
 * Calls the native ODBC API through OdbcWrapper to complete connection strings via the driver
 * manager's dialog and to list installed drivers. Each public call allocates an environment
 * handle, sets the ODBC version attribute on it, then allocates a connection handle from it, and
 * frees these handles on the error and success paths shown. A native failure becomes
 * UnknownConnectionException with the first diagnostic message. A cancelled or empty dialog result
 * raises EmptyConnectionStringException.
 */
using Brivitro.Data.Odbc.Exceptions;
using System;
using System.Collections.Generic;
using System.Text;

namespace Brivitro.Data.Odbc
{
    public class DataSources
    {
        static bool IsOK(int ret)
        {
            // SQL_SUCCESS_WITH_INFO counts as success, so warnings from the driver manager do not
            // stop a call.
            return ret == OdbcWrapper.SQL_SUCCESS || ret == OdbcWrapper.SQL_SUCCESS_WITH_INFO;
        }

        static IntPtr GetEnvironmentHandle()
        {
            IntPtr hdlConn = IntPtr.Zero;

            var ret = OdbcWrapper.SQLAllocHandle(OdbcWrapper.SQL_HANDLE_ENV, IntPtr.Zero, ref hdlConn);
            if (!IsOK(ret))
            {
                // The exception is built before the handle is freed, so the diagnostics are read
                // while the handle still exists.
                Exception env_ex = GetErrorException(OdbcWrapper.SQL_HANDLE_ENV, IntPtr.Zero);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, hdlConn);
                throw env_ex;
            }

            return hdlConn;
        }

        static IntPtr GetConnectionHandle(IntPtr envHandle)
        {
            // The version attribute is set to 3 on the environment before any connection handle is
            // allocated from it; both failure branches free the environment, so callers need not.
            var ret = OdbcWrapper.SQLSetEnvAttr(envHandle, OdbcWrapper.SQL_ATTR_ODBC_VERSION, 3, 0);
            if (!IsOK(ret))
            {
                Exception env_ex = GetErrorException(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw env_ex;
            }

            IntPtr handle = IntPtr.Zero;
            ret = OdbcWrapper.SQLAllocHandle(OdbcWrapper.SQL_HANDLE_DBC, envHandle, ref handle);
            if (!IsOK(ret))
            {
                Exception env_ex = GetErrorException(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw env_ex;
            }


            return handle;
        }

        /// <summary>
        /// Returns the completed connection string. On success it disconnects at once, because only
        /// the text written to the 1024-character output buffer is wanted and not the open
        /// connection.
        /// </summary>
        static string DriverConnect(string connectionString = null)
        {
            IntPtr envHandle = GetEnvironmentHandle();
            IntPtr handle = GetConnectionHandle(envHandle);

            // The currently active window is handed to the driver manager as the parent for any
            // dialog it shows.
            IntPtr hWnd = OdbcWrapper.GetActiveWindow();
            var outConnStr = new StringBuilder(1024);
            short output = 0;
            if (connectionString == null)
                connectionString = string.Empty;

            // The completion mode depends on whether a starting string was given: 2 for none, 3
            // otherwise.
            var ushort_driver_wizard = string.IsNullOrEmpty(connectionString) ? (ushort)2 : (ushort)3;

            var ret = OdbcWrapper.SQLDriverConnect(handle, hWnd, connectionString, (short)connectionString.Length, outConnStr, 1024, ref output, ushort_driver_wizard);

            // SQL_NO_DATA is treated as the user cancelling the dialog.
            if (ret == OdbcWrapper.SQL_NO_DATA)
            {
                OdbcWrapper.SQLDisconnect(handle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, handle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw new EmptyConnectionStringException("ODBC Data Source wizard was cancelled.");
            }

            if (!IsOK(ret))
            {
                Exception ex = GetErrorException(OdbcWrapper.SQL_HANDLE_DBC, handle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, handle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw ex;
            }

            OdbcWrapper.SQLDisconnect(handle);
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, handle);
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);

            // A successful call that still returns no text is reported the same way as a cancel.
            if (outConnStr == null || outConnStr.Length == 0)
                throw new EmptyConnectionStringException("ODBC Data Source wizard was aborted or incorrect credentials was specified.");


            return outConnStr.ToString();
        }

        /// <summary>
        /// Only the first diagnostic record is read. The SQLSTATE goes into errState, but only the
        /// message text reaches the exception, cut off at 1024 characters.
        /// </summary>
        static Exception GetErrorException(short handleType, IntPtr handle)
        {
            var state = new StringBuilder(10);
            Int64 nativeError = 0;
            var errMsg = new StringBuilder(1024);
            short msgLen = 0;

            OdbcWrapper.SQLGetDiagRec(handleType, handle, 1, state, ref nativeError, errMsg, 1024, ref msgLen);

            var errState = state.ToString();

            return new UnknownConnectionException(errMsg.ToString());
        }

        /// <summary>
        /// Passes no string, so the dialog starts from nothing.
        /// </summary>
        public static string ConnectionStringWizard()
        {
            return DriverConnect();
        }

        /// <summary>
        /// Passes the caller's string for the driver manager to complete.
        /// </summary>
        public static string CompleteConnectionString(string connectionString)
        {
            return DriverConnect(connectionString);
        }

        /// <summary>
        /// Lists driver descriptions by calling SQLDrivers with direction 1 until it stops
        /// returning SQL_SUCCESS. SQL_NO_DATA ends the list normally. Any other result, including
        /// SQL_SUCCESS_WITH_INFO, frees both handles and throws with diagnostics read from the
        /// connection handle. The attributes buffer is null, so only descriptions are collected.
        /// </summary>
        public static IEnumerable<string> GetDrivers()
        {
            IntPtr envHandle = GetEnvironmentHandle();
            IntPtr handle = GetConnectionHandle(envHandle);

            var desc = new StringBuilder(1024);
            short length1 = 0;

            short length2 = 0;
            var ret = OdbcWrapper.SQLDrivers(envHandle, 1, desc, 1024, ref length1, null, 0, ref length2);

            var lstResult = new List<string>();

            while (ret == OdbcWrapper.SQL_SUCCESS)
            {
                lstResult.Add(desc.ToString());
                ret = OdbcWrapper.SQLDrivers(envHandle, 1, desc, 1024, ref length1, null, 0, ref length2);
            }

            if (ret != OdbcWrapper.SQL_NO_DATA)
            {
                Exception ex = GetErrorException(OdbcWrapper.SQL_HANDLE_DBC, handle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, handle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw ex;
            }

            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, handle);
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);

            return lstResult;
        }

    }
}
