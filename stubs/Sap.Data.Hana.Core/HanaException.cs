// Stand-in for the Sap.Data.Hana.Core package: the exception the client raises for server errors.
using System.Data.Common;

namespace Sap.Data.Hana
{
    public sealed class HanaException : DbException
    {
        public HanaException(string message) : base(message)
        {
            Errors.Add(new HanaError(0, message));
        }

        public HanaErrorCollection Errors { get; } = new HanaErrorCollection();
    }
}
