using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model.Sections
{
    /// <summary>
    /// Section listing links to documented objects of the repository, at most
    /// <see cref="RowsCount"/> of them.
    /// </summary>
    public class LinksToObjectsSection : SectionModel
    {
        public LinksToObjectsSection() : base()
        {
        }

        public LinksToObjectsSection(string title, bool ifAnyUserDatabases, bool ifNoUserDatabases)
            : base(title, ifAnyUserDatabases, ifNoUserDatabases)
        {
        }

        /// <summary>
        /// Null when the element is absent from the XML.
        /// </summary>
        [XmlElement]
        public int? RowsCount { get; set; }
    }
}
