/*
 * DataSources uses it to carry the first ODBC diagnostic message when a native call fails.
 */
namespace Brivitro.Data.Odbc.Exceptions
{
    public class UnknownConnectionException : System.Exception
    {
        public UnknownConnectionException(string msg) : base(msg)
        {
        }
    }
}
