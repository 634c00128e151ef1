/*
 * Lists where an SQL statement's text comes from, bound to enum names under the Dts XML namespace.
 */
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.Shared
{
  [XmlType(Namespace = "www.microsoft.com/SqlServer/Dts")]
  public enum SourceTypeEnum
  {
    DirectInput,

    FileConnection,

    Variable,
  }
}
