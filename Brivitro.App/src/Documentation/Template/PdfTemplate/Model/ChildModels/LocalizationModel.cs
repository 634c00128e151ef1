/*
 * Groups the PDF template's localized heading, legend and data name sets into one XML-serialized
 * element. After the base setup, Initialize registers each set as a child named Headings, Legend
 * and Data, all sharing the running id counter.
 */
using Brivitro.App.Tools.TemplateEditor;
using System.Xml.Serialization;

namespace Brivitro.App.Documentation.Template.PdfTemplate.Model.ChildModels
{
    public class LocalizationModel : Element
    {
        [XmlElement]
        public HeadingsNamesModel Headings { get; set; } = new HeadingsNamesModel();

        [XmlElement]
        public LegendNamesModel Legend { get; set; } = new LegendNamesModel();

        [XmlElement]
        public DataNamesModel Data { get; set; } = new DataNamesModel();

        public override void Initialize(ref int id, Element parent, string name = null)
        {
            base.Initialize(ref id, parent, name);

            Add(ref id, Headings, "Headings");
            Add(ref id, Legend, "Legend");
            Add(ref id, Data, "Data");
        }
    }
}
