/*
 * Says how a ConnectionField value identifies its connection: by name or by DTSID.
 */
namespace Brivitro.SSISConnector.DtsxParser.Shared
{
  public enum ConnectionFieldType
  {
    Name,
    DTSID
  }
}
