/*
 * Reads one row from the [version] table and picks the highest or lowest version/update/release
 * triple by sort order. Each call opens and disposes its own connection. The two methods differ in
 * how a NULL release is read.
 */
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Brivitro.Repository.Interfaces;
using RepositoryVersion = Brivitro.Repository.RepositoryAccess.RepositoryVersion;

namespace Brivitro.Repository.Services;

public class RepositoryVersionService : IRepositoryVersionService
{
    public async Task<RepositoryVersion> GetCurrent(string connectionString)
    {
        using (SqlConnection connection = new SqlConnection(connectionString))
        {
            // Columns compare in order, so between (2,1,5) and (2,3,0) the row (2,3,0) comes first
            // because update outranks release.
            SqlCommand command = new SqlCommand(@"
            SELECT TOP(1) 
                [version], 
                [update], 
                [release],
                [stable]
            FROM 
                [version] 
            ORDER BY 
                [version] desc, 
                [update] desc, 
                [release] desc", connection);
            await command.Connection.OpenAsync();
            SqlDataReader reader = await command.ExecuteReaderAsync();
            // If the table has no rows, Read returns false and the indexer below throws.
            reader.Read();
            // A NULL release makes the int cast throw here. A NULL stable becomes a null bool?
            // through the as cast.
            return new RepositoryVersion((int)reader["version"], (int)reader["update"], (int)reader["release"],
                reader["stable"] as bool?);
        }
    }

    public async Task<RepositoryVersion> GetLowest(string connectionString)
    {
        using (SqlConnection connection = new SqlConnection(connectionString))
        {
            SqlCommand command = new SqlCommand(@"
            SELECT TOP(1) 
                [version], 
                [update], 
                [release],
                [stable]
            FROM 
                [version] 
            ORDER BY 
                [version] asc, 
                [update] asc, 
                [release] asc", connection);
            await command.Connection.OpenAsync();
            SqlDataReader reader = await command.ExecuteReaderAsync();
            reader.Read();
            // Here a NULL release becomes 0 instead of throwing.
            return new RepositoryVersion((int)reader["version"], (int)reader["update"], (reader["release"] as int?).GetValueOrDefault(), reader["stable"] as bool?);
        }
    }
}
