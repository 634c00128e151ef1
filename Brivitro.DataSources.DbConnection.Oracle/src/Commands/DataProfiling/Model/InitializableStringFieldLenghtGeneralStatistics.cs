/*
 * Applies the same Oracle adaptation to the string-length statistics, setting the reader's
 * decimal-rounding switch before the base class reads.
 */
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands.DataProfiling.Model
{
    public class InitializableStringFieldLenghtGeneralStatistics : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableStringFieldLengthGeneralStatistics, IInitializable
    {
        public override void Initialize(DbDataReader dbDataReader)
        {
            if (!(dbDataReader is OracleDataReader oDataReader))
                return;

            // Without this, a NUMBER result wider than System.Decimal would make a decimal read
            // throw instead of returning a rounded value.
            oDataReader.SuppressGetDecimalInvalidCastException = true;
            base.Initialize(oDataReader);
        }
    }
}
