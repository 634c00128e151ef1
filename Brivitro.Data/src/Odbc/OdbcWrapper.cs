/*
 * Exposes ODBC driver manager functions from odbc32.dll through P/Invoke, along with the return
 * codes, handle kinds, completion modes, nullability values and attributes those calls use. In the
 * usual ODBC order, callers allocate an environment handle, then a connection handle under it with
 * SQLAllocHandle, connect with SQLDriverConnect, read failures with SQLGetDiagRec, and release
 * with SQLDisconnect and SQLFreeHandle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Brivitro.Data.Odbc
{
    public static class OdbcWrapper
    {
        /// <summary>
        /// SQL_SUCCESS and SQL_SUCCESS_WITH_INFO both mean the call worked, and negative values
        /// mean it failed.
        /// </summary>
        public const Int16 SQL_SUCCESS = 0;
        public const Int16 SQL_SUCCESS_WITH_INFO = 1;
        public const Int16 SQL_STILL_EXECUTING = 2;
        public const Int16 SQL_NO_DATA = 100;
        public const Int16 SQL_ERROR = -1;
        public const Int16 SQL_INVALID_HANDLE = -2;

        /// <summary>
        /// An environment handle is allocated with a zero input handle, and a connection handle is
        /// allocated under that environment.
        /// </summary>
        public const Int16 SQL_HANDLE_ENV = 1;
        public const Int16 SQL_HANDLE_DBC = 2;
        public const Int16 SQL_HANDLE_STMT = 3;
        public const Int16 SQL_HANDLE_DESC = 4;

        /// <summary>
        /// These are the DriverCompletion values for SQLDriverConnect; any mode other than NOPROMPT
        /// may show a driver dialog owned by WindowHandle.
        /// </summary>
        public const ushort SQL_DRIVER_NOPROMPT = 0;
        public const ushort SQL_DRIVER_COMPLETE = 1;
        public const ushort SQL_DRIVER_PROMPT = 2;
        public const ushort SQL_DRIVER_COMPLETE_REQUIRED = 3;

        public const Int16 SQL_NO_NULLS = 0;
        public const Int16 SQL_NULLABLE = 1;
        public const Int16 SQL_NULLABLE_UNKNOWN = 2;

        [DllImport("odbc32.dll")]
        public static extern Int16 SQLAllocHandle(
                Int16 HandleType,
                IntPtr InputHandle,
                ref IntPtr OutputHandlePtr);

        [DllImport("odbc32.dll")]
        public static extern Int16 SQLFreeHandle(
                Int16 HandleType,
                IntPtr Handle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        public static extern short SQLDriverConnect(
        IntPtr ConnectionHandle,
        IntPtr WindowHandle,
        string InConnectionString,
        short StringLength1,
        StringBuilder OutConnectionString,
        short BufferLength,
        ref short StringLength2Ptr,
        ushort DriverCompletion);

        [DllImport("odbc32.dll")]
        public static extern short SQLDisconnect(IntPtr ConnectionHandle);

        [DllImport("odbc32.dll")]
        public static extern short SQLGetDiagRec(
        short HandleType,
        IntPtr Handle,
        short RecNumber,
        StringBuilder SQLState,
        ref long NativeErrorPtr,
        StringBuilder MessageText,
        short BufferLength,
        ref short TextLengthPtr);

        /// <summary>
        /// These are attribute ids for SQLSetEnvAttr, whose value is declared here to be passed as
        /// a short.
        /// </summary>
        public const Int16 SQL_ATTR_ODBC_VERSION = 200;
        public const Int16 SQL_ATTR_CONNECTION_POOLING = 201;
        public const Int16 SQL_ATTR_CP_MATCH = 202;

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        public static extern short SQLSetEnvAttr(IntPtr EnvironmentHandle, short Attribute, short ValuePtr, short StringLength);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        public static extern short SQLDrivers(IntPtr EnvironmentHandle, ushort Direction, StringBuilder DriverDescription, short BufferLength1, ref short DescriptionLengthPtr, StringBuilder DriverAttributes, short BufferLength2, ref short AttributesLengthPtr);

        /// <summary>
        /// These are directions for SQLDrivers: FETCH_FIRST restarts the driver list, and
        /// FETCH_NEXT continues it until the call returns SQL_NO_DATA.
        /// </summary>
        public const ushort SQL_FETCH_NEXT = 1;
        public const ushort SQL_FETCH_FIRST = 2;

        /// <summary>
        /// Gives a window handle that can be passed as WindowHandle when a driver prompt is
        /// allowed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetActiveWindow();
    }
}
