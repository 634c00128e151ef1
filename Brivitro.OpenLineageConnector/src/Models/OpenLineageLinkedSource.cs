using Brivitro.Model.Data.DataLineage;

namespace Brivitro.OpenLineageConnector.Models;

/// <summary>
/// A connection that OpenLineage datasets are read from or written to, as a linked source. It is
/// named "host[:port][/database]", so datasets on the same connection share one linked source; a
/// connection without a host cannot be named and is not valid.
/// </summary>
public class OpenLineageLinkedSource
{
    public OpenLineageLinkedSource(ConnectionDetails connectionDetails)
    {
        ConnectionDetails = connectionDetails;
        Name = BuildName(connectionDetails);
    }

    public ConnectionDetails ConnectionDetails { get; }

    public string Name { get; }

    public bool IsValid => !string.IsNullOrEmpty(Name);

    private static string BuildName(ConnectionDetails connectionDetails)
    {
        if (string.IsNullOrEmpty(connectionDetails?.Host))
        {
            return null;
        }

        var name = connectionDetails.Host;
        if (!string.IsNullOrEmpty(connectionDetails.Port))
        {
            name += ":" + connectionDetails.Port;
        }
        if (!string.IsNullOrEmpty(connectionDetails.DatabaseName))
        {
            name += "/" + connectionDetails.DatabaseName;
        }
        return name;
    }
}
