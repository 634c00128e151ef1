// Stand-in for the Sap.Data.Hana.Core package: the exception the client raises for server errors.
using System.Data.Common;

namespace Sap.Data.Hana
{
    public sealed class HanaException : DbException
    {
        public HanaException(string message) : base(message)
        {
        }
    }
}
