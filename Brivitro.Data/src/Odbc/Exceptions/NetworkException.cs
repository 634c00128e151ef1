/*
 * Exception that carries only its message and adds no data.
 */
namespace Brivitro.Data.Odbc.Exceptions
{
    public class NetworkException : System.Exception
    {
        public NetworkException(string msg) : base(msg)
        { 
        }
    }
}
