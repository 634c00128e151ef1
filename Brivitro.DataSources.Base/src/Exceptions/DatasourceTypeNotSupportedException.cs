/*
 * Signals an unsupported data source type; it can be caught through either base exception class.
 */
using Brivitro.DataSources.Base.Exceptions.Base;

namespace Brivitro.DataSources.Base.Exceptions
{
    public class DatasourceTypeNotSupportedException : DatasourceNotSupportedException
    {
        public DatasourceTypeNotSupportedException() : base()
        {
        }

        public DatasourceTypeNotSupportedException(string message) : base(message)
        {
        }
    }
}
