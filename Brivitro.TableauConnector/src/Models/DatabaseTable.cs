/*
 * Tableau table tied to the database it belongs to.
 */
namespace Brivitro.TableauConnector.Models
{
    public class DatabaseTable : Table, ITableWithDatabase
	{
		public Database Database { get; set; }
	}
}
