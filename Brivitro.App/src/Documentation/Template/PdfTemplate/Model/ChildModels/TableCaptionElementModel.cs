/*
 * Holds one XML-serialized caption string for a PDF template table and registers it as an editable
 * Caption entry.
 */
using Brivitro.App.Tools.TemplateEditor;
using System.Xml.Serialization;

namespace Brivitro.App.Documentation.Template.PdfTemplate.Model.ChildModels
{
    public class TableCaptionElementModel : Element
    {
        [XmlElement]
        public string Caption { get; set; }

        public TableCaptionElementModel() {}

        public TableCaptionElementModel(string caption)
        {
            Caption = caption;
        }

        public override void Initialize(ref int id, Element parent, string name = null)
        {
            base.Initialize(ref id, parent, name);

            // The setter stores null as null and turns any other value into a string with
            // ToString.
            Add(ref id, "Caption", Caption, x => Caption = x != null ? x.ToString() : null);
        }

    }
}
