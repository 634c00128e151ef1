using Brivitro.App.Onboarding.Home.Model.Interfaces;
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model
{
    /// <summary>
    /// A link of the start page: its text, the address it opens and an optional tooltip.
    /// </summary>
    public class LinkModel : IToolTip
    {
        public LinkModel()
        {
        }

        public LinkModel(string text, string link)
        {
            Text = text;
            Link = link;
        }

        public LinkModel(string text, string link, ToolTipModel toolTip) : this(text, link)
        {
            ToolTip = toolTip;
        }

        [XmlElement]
        public string Text { get; set; }

        [XmlElement]
        public string Link { get; set; }

        [XmlElement]
        public ToolTipModel ToolTip { get; set; }
    }
}
