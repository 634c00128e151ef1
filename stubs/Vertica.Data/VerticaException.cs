// Stand-in for the Vertica.Data package: the exception the client raises for server errors.
using System.Data.Common;

namespace Vertica.Data.VerticaClient
{
    public sealed class VerticaException : DbException
    {
        public VerticaException(string message) : base(message)
        {
        }
    }
}
