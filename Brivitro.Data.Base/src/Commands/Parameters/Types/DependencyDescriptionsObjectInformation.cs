/*
 * Identifies one end of a dependency by server, database, schema, type and name strings.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class DependencyDescriptionsObjectInformation
{
    public string Server { get; set; }
    public string Database { get; set; }
    public string Schema { get; set; }
    public string Type { get; set; }
    public string Name { get; set; }
}
