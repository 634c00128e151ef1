// Stand-in for the Devart.Data.Universal package: the exception the client raises for server errors.
using System.Data.Common;

namespace Devart.Data.Universal
{
    public sealed class UniException : DbException
    {
        public UniException(string message) : base(message)
        {
        }
    }
}
