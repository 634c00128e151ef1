// Stand-in for the NetSuite.SuiteAnalyticsConnect package: the reader of a command's result. The stand-in never opens a
// connection, so no reader is ever made; the type is here for the code that declares one.
using System.Data.Common;

namespace NetSuite.SuiteAnalyticsConnect
{
    public abstract class OpenAccessDataReader : DbDataReader
    {
        internal OpenAccessDataReader()
        {
        }
    }
}
