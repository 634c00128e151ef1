namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The sheets placed on a dashboard: a sheets connection, read from the dashboard's own field.
    /// </summary>
    public class SheetsInDashboardsConnection : SheetsConnection
    {
    }
}
