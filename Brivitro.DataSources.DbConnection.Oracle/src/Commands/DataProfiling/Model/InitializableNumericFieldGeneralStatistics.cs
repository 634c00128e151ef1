/*
 * Applies the same Oracle adaptation to the numeric field statistics: the reader is set to
 * tolerate oversized decimals before the base class reads them.
 */
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands.DataProfiling.Model
{
    public class InitializableNumericFieldGeneralStatistics : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableNumericFieldGeneralStatistics, IInitializable
    {
        public override void Initialize(DbDataReader dbDataReader)
        {
            // Non-Oracle readers are ignored, and the statistics are never initialized from them.
            if (!(dbDataReader is OracleDataReader oDataReader))
                return;

            oDataReader.SuppressGetDecimalInvalidCastException = true;
            base.Initialize(oDataReader);
        }
    }
}
