// Stand-in for the AdoNetCore.AseClient package: the exception the client raises for server errors.
using System.Data.Common;

namespace AdoNetCore.AseClient
{
    public sealed class AseException : DbException
    {
        public AseException(string message) : base(message)
        {
        }
    }
}
