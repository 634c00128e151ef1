/*
 * Section model holding a list of image links plus tile and image dimensions, all serialized as
 * XML.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model.Sections
{
    public class LinksWithImageSection : SectionModel
    {
        public LinksWithImageSection() : base()
        { }

        public LinksWithImageSection(string title) : base(title)
        { }

        public LinksWithImageSection(string title, bool ifAnyUserDatabases, bool ifNoUserDatabases)
            : base(title, ifAnyUserDatabases, ifNoUserDatabases)
        {

        }
        [XmlElement]
        public Size TileSize { get; set; }
        [XmlElement]
        public Size ImageSize { get; set; }
        /// <summary>
        /// Each list entry is written as a LinkWithImage element. The list has no initializer, so a
        /// section built with any constructor starts with Links null.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(Type = typeof(LinkWithImageModel), ElementName = "LinkWithImage")]
        public List<LinkWithImageModel> Links { get; set; }
    }
}
