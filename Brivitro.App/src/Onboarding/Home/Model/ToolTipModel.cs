/*
 * XML-serializable pair of tooltip title and text. XmlSerializer uses the parameterless
 * constructor, and the other constructor sets both fields.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model
{
    public class ToolTipModel
    {
        public ToolTipModel()
        {

        }

        public ToolTipModel(string title, string text) : this()
        {
            Title = title;
            Text = text;
        }

        [XmlElement]
        public string Title { get; set; }
        [XmlElement]
        public string Text { get; set; }
    }
}
