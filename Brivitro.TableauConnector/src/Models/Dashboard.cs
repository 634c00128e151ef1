/*
 * Data holder for a Tableau dashboard: identifiers, placement in the hierarchy (Position, Level,
 * Path, ParentId, TableId) and the connection to its sheets. It feeds the dashboard-zone column
 * record.
 */
namespace Brivitro.TableauConnector.Models
{
    public class Dashboard
    {
        public string Id { get; set; }
        public string Luid { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public int Level { get; set; }
        public string Path { get; set; }
        public string ParentId { get; set; }
        public string TableId { get; set; }

        public SheetsInDashboardsConnection SheetsConnection { get; set; }
	}
}
