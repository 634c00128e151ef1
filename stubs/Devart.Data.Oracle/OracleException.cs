// Stand-in for the Devart.Data.Oracle package: the exception of the Oracle provider, with the server's
// error number (ORA-00942 gives 942).
using System.Data.Common;

namespace Devart.Data.Oracle
{
    public sealed class OracleException : DbException
    {
        public OracleException(string message, int code) : base(message, code)
        {
            Code = code;
        }

        public int Code { get; }
    }
}
