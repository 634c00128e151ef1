/*
 * A DependencyObjectBase filled from a DbDataReader by passing itself and the reader to
 * DbDataReaderInitializer.Initialize.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Dependencies
{
    public class UsedByDependencyObject : DependencyObjectBase, IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
