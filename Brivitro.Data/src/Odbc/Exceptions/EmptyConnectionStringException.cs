/*
 * Raised by DataSources when the driver dialog is cancelled or returns nothing.
 */
namespace Brivitro.Data.Odbc.Exceptions
{
    public class EmptyConnectionStringException : System.Exception
    {
        public EmptyConnectionStringException(string msg) : base(msg)
        {

        }
    }
}
