/*
 * Root of the XML document that describes the welcome page: a version attribute, a title and a
 * polymorphic list of sections.
 */
using Brivitro.App.Onboarding.Home.Model.Sections;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model
{
    [XmlRoot("WelcomePage")]
    public class WelcomePageModel
    {
        public const string VERSION_VALUE = "1.0";

        [XmlAttribute]
        public string Version { get; set; }
        [XmlElement]
        public string Title { get; set; }
        /// <summary>
        /// Each XmlArrayItem registers one SectionModel subclass, so elements are written and read
        /// under the concrete type's name. XmlSerializer rejects a subclass that is not listed
        /// here.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(Type = typeof(NoUserDatabasesSection))]
        [XmlArrayItem(Type = typeof(DatabasesListSection))]
        [XmlArrayItem(Type = typeof(LinksToObjectsSection))]
        [XmlArrayItem(Type = typeof(LinksWithImageSection))]
        [XmlArrayItem(Type = typeof(LinksSection))]
        public List<SectionModel> Sections { get; set; }
        /// <summary>
        /// Not serialized. It holds the time this object was constructed, which after
        /// deserialization is the load time.
        /// </summary>
        [XmlIgnore]
        public DateTime CreationTime { get; private set; } = DateTime.Now;
    }
}
