/*
 * Reads how many values fall into one content type. The count is read as a 64-bit number, and the
 * text of the type column is turned into an enumeration value by
 * FieldValueContentTypeEnum.GetEnumValue.
 */
using Brivitro.DataSources.Base.DataProfiling.Enums;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableValueContentTypeStatistics : ValueContentTypeStatistics, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
            FieldValueContentType = FieldValueContentTypeEnum.GetEnumValue(dbDataReader.Field<string>(dbDataReader.GetColumnName("type")));
        }
    }
}
