/*
 * Supplies the PostgreSQL form of the profiling filter that keeps only non-null values of a field.
 * It builds on the shared profiling commands and uses the injected query-builder helpers for
 * quoting and casting.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System.Data.Common;
using Npgsql;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Commands
{
	public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<NpgsqlConnection>
	{
		public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
			: base(configurationData, queryBuilderHelpers, connection)
		{
		}

		protected override string GetNotNullQueryPart(ProfilingField fieldName, bool returnOnlyNotNullValues)
		{
			if (!returnOnlyNotNullValues)
			{
				// An always-true predicate lets the caller put this fragment into a WHERE clause
				// unchanged when no filtering is wanted.
				return "1 = 1";
			}
			string col = this.QueryBuilderHelpers.GetFieldName(fieldName.FieldName);

			if (fieldName.IsTypeToConvertInSqlServer)
			{
				col = $"{this.QueryBuilderHelpers.GetTryCastFunctionName()}({col} {this.QueryBuilderHelpers.GetASVarcharFunctionName()})";
			}

			if (fieldName.IsString)
			{
				// Casting to TEXT lets empty strings be excluded too, so a column c gives c ::
				// TEXT IS NOT NULL AND c :: TEXT <> ''.
				return $"{col} :: TEXT IS NOT NULL AND {col} :: TEXT <> ''";
			}
			else
			{
				return $"{col} IS NOT NULL";
			}
		}
	}
}
