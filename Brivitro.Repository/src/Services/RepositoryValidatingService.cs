/*
 * Checks a SQL Server instance with short catalog queries, opening a new connection per call. One
 * method counts the expected repository columns in the connected database, and two methods, one
 * sync and one async, count a named database in sys.databases. Each maps the count to a
 * RepositoryExistsStatusEnum value.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Data.SqlClient;
using RepositoryExistsStatusEnum = Brivitro.Repository.RepositoryAccess.RepositoryExistsStatusEnum;



namespace Brivitro.Repository.Services;

public class RepositoryValidatingService
{
    private static string EscapeInvalidCharacters(string input) => input?.Replace("'", "''");

	/// <summary>
	/// Counts how many of five required columns exist. Missing tables make object_id return NULL,
	/// so their rows simply don't match.
	/// </summary>
	public static Brivitro.Repository.RepositoryAccess.RepositoryExistsStatusEnum CheckIfRepositoryExists(string connectionStringWithDatabase, int timeout = 30)
	{
		using (SqlConnection connection = new SqlConnection(connectionStringWithDatabase))
		{
			connection.Open();
			SqlCommand sqlCommand = new SqlCommand("SELECT COUNT(*)\r\n                FROM [sys].[columns]\r\n                WHERE\r\n                ([object_id] = object_id(N'licenses') AND [name] = N'login')\r\n                OR ([object_id] = object_id(N'licenses') AND [name] = N'host')\r\n                OR ([object_id] = object_id(N'databases') AND [name] = N'title')\r\n                OR ([object_id] = object_id(N'databases') AND [name] = N'type')\r\n                OR ([object_id] = object_id(N'databases') AND [name] = N'name')", connection);
			// CommandTimeout is in seconds, so the default waits 30 seconds.
			sqlCommand.CommandTimeout = timeout;
			// The using disposes the command once the scalar is read, before the connection
			// closes.
			using (SqlCommand sqlCommand2 = sqlCommand)
			{
				int num = (int)sqlCommand2.ExecuteScalar();
                // A count of 5 gives Exists, and a negative count gives Error. A count of 1 to 4
                // gives ExistsNotEmpty, so 3 matching columns means a partial schema. Any other
                // count, such as 0, gives ExistsEmpty.
                return ((num == 5) ? RepositoryExistsStatusEnum.Exists : ((num < 0) ? RepositoryExistsStatusEnum.Error : ((num > 0 && num < 5) ? RepositoryExistsStatusEnum.ExistsNotEmpty : RepositoryExistsStatusEnum.ExistsEmpty)));
			}
		}
	}

	public static Brivitro.Repository.RepositoryAccess.RepositoryExistsStatusEnum CheckIfDatabaseExists(string connectionString, string database, int timeout = 30)
	{
		using (SqlConnection connection = new SqlConnection(connectionString))
		{
			connection.Open();
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("SELECT count(*) FROM [sys].[databases] WHERE [name] = @database");
			SqlCommand sqlCommand = new SqlCommand(stringBuilder.ToString(), connection);
			// A null name is sent as DBNull because AddWithValue with a plain null leaves the
			// parameter unsupplied and the query fails.
			sqlCommand.Parameters.AddWithValue("@database", (object)database ?? DBNull.Value);
			sqlCommand.CommandTimeout = timeout;
			using (SqlCommand sqlCommand2 = sqlCommand)
			{
				int num = (int)sqlCommand2.ExecuteScalar();
				// 0 gives NotExists, a positive count gives Exists, and a negative count gives
				// Error.
				return ((num != 0) ? ((num >= 0) ? RepositoryExistsStatusEnum.Exists : RepositoryExistsStatusEnum.Error) : RepositoryExistsStatusEnum.NotExists);
			}
		}
	}

	/// <summary>
	/// Same query and mapping as CheckIfDatabaseExists. The token can cancel both the connection
	/// open and the query, while timeout bounds only the query.
	/// </summary>
	public static async Task<RepositoryAccess.RepositoryExistsStatusEnum> CheckIfDatabaseExistsAsync(string connectionString, string database, CancellationToken cancellationToken, int timeout = 30)
	{
		using (SqlConnection conn = new SqlConnection(connectionString))
		{
			await conn.OpenAsync(cancellationToken);
			using SqlCommand command = new SqlCommand(new StringBuilder().Append("SELECT count(*) FROM [sys].[databases] WHERE [name] = @database").ToString(), conn)
			{
				CommandTimeout = timeout
			};
			command.Parameters.AddWithValue("@database", (object)database ?? DBNull.Value);
			int result = (int)await command.ExecuteScalarAsync(cancellationToken);
			if (result == 0)
			{
				return RepositoryExistsStatusEnum.NotExists;
			}
			if (result >= 0)
			{
				return RepositoryExistsStatusEnum.Exists;
			}
			return RepositoryExistsStatusEnum.Error;
		}
	}
}
