/*
 * Base NotSupportedException for unsupported data source cases, so callers can catch the derived
 * kinds together.
 */
using System;

namespace Brivitro.DataSources.Base.Exceptions.Base
{
    public class DatasourceNotSupportedException : NotSupportedException
    {
        public DatasourceNotSupportedException() : base()
        {
        }

        public DatasourceNotSupportedException(string message) : base(message)
        {
        }
    }
}
