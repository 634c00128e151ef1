/*
 * Re-lists IInitializable with a new Initialize, so calls through that interface or this type
 * reach this method rather than ParameterObject's.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Procedures.Parameters
{
    public class ParameterWithReferenceObject : ParameterObject, IInitializable
    {
        public new void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
