/*
 * Lets the shared column-profile model read from an Oracle reader, which is first set to round
 * over-precise decimals before the base class reads.
 */
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands.DataProfiling.Model
{
    public class InitializableDoubleValueWithCountColumnProfile : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableDoubleValueWithCountColumnProfile, IInitializable
    {
        public override void Initialize(DbDataReader dbDataReader)
        {
            // A reader from any other provider returns here without calling base.Initialize, so
            // the profile is left uninitialized.
            if (!(dbDataReader is OracleDataReader oDataReader))
                return;

            // Must be set before base.Initialize runs, so an Oracle NUMBER with more digits than
            // System.Decimal holds comes back rounded instead of throwing InvalidCastException.
            oDataReader.SuppressGetDecimalInvalidCastException = true;
            base.Initialize(oDataReader);

        }
    }
}
