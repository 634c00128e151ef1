/*
 * Message-only exception; it adds nothing to System.Exception.
 */
namespace Brivitro.Data.Odbc.Exceptions
{
    public class ArchitectureMismatchException : System.Exception
    {
        public ArchitectureMismatchException(string msg) : base(msg)
        {
        }
    }
}
