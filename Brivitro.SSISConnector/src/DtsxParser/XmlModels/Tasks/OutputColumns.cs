/*
 * Gathers every outputColumn child of a component's output-columns element into one list, keeping
 * document order, under the PipelineComponentOutputColumnsType schema type.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
  [XmlType(TypeName = "PipelineComponentOutputColumnsType", Namespace = "www.microsoft.com/SqlServer/Dts")]
  public class OutputColumns
  {
    [XmlElement(ElementName = "outputColumn", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public List<OutputColumn> OutputColumn { get; set; }
  }
}
