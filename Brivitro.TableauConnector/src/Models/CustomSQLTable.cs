/*
 * Tableau table defined by a custom SQL query, together with its database.
 */
namespace Brivitro.TableauConnector.Models
{
    public class CustomSQLTable : Table, ITableWithDatabase
	{
		public Database Database { get; set; }
		public string Query { get; set; }
	}
}
