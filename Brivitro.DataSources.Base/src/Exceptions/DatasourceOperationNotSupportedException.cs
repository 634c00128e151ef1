/*
 * Signals that a data source cannot perform a requested operation; it can be caught as
 * DatasourceNotSupportedException or as NotSupportedException.
 */
using Brivitro.DataSources.Base.Exceptions.Base;

namespace Brivitro.DataSources.Base.Exceptions
{
    public class DatasourceOperationNotSupportedException : DatasourceNotSupportedException
    {
        public DatasourceOperationNotSupportedException() : base()
        {
        }

        public DatasourceOperationNotSupportedException(string message) : base(message)
        {
        }
    }
}
