/*
 * Exception type whose single constructor passes its message to the base.
 */
namespace Brivitro.MicrosoftModel.SSRSModel
{
    public class SSRSException : System.Exception
    {
        public SSRSException(string message)
            : base(message)
        {

        }
    }
}
