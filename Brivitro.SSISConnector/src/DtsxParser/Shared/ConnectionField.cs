/*
 * Pairs a connection reference string with whether it is a name or a DTSID.
 */
namespace Brivitro.SSISConnector.DtsxParser.Shared
{
  public class ConnectionField
  {
    public string Value { get; set; }

    public ConnectionFieldType ConnectionFieldType { get; set; }
  }
}
