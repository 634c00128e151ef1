/*
 * Describes one welcome page section made of links, which XmlSerializer reads from a list of Link
 * elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model.Sections
{
    /// <summary>
    /// Section listing links.
    /// </summary>
    public class LinksSection : SectionModel
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the section.
        /// </summary>
        public LinksSection() : base()
        {
        }

        public LinksSection(string title, bool ifAnyUserDatabases, bool ifNoUserDatabases)
            : base(title, ifAnyUserDatabases, ifNoUserDatabases)
        {
        }

        [XmlArray]
        [XmlArrayItem(Type = typeof(LinkModel), ElementName = "Link")]
        public List<LinkModel> Links { get; set; }
    }
}
