/*
 * Message-only exception type with no extra fields or behaviour.
 */
namespace Brivitro.Data.Odbc.Exceptions
{
    public class IncorrectCredentialsException : System.Exception
    {
        public IncorrectCredentialsException(string msg) : base(msg)
        {
        }
    }
}
