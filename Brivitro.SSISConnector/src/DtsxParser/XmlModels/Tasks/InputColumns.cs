/*
 * Gathers every inputColumn child of a component's input-columns element into one list, keeping
 * document order, under the PipelineComponentInputColumnsType schema type.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
  [XmlType(TypeName = "PipelineComponentInputColumnsType", Namespace = "www.microsoft.com/SqlServer/Dts")]
  public class InputColumns
  {
    [XmlElement(ElementName = "inputColumn", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<InputColumn> InputColumn { get; set; }
  }
}
