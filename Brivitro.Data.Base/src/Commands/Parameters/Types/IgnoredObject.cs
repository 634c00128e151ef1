namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// An object of a documentation that synchronization leaves out, identified by schema, name,
/// type code and external id.
/// </summary>
public class IgnoredObject
{
    public int DatabaseId { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string ObjectType { get; set; }
    public string ExternalId { get; set; }
}
