/*
 * Section model that adds one XML-serialized Text string to the base section. The constructors
 * pass the title and two user-database flags straight to SectionModel.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model.Sections
{
    public class NoUserDatabasesSection : SectionModel
    {
        public NoUserDatabasesSection() : base()
        {

        }

        public NoUserDatabasesSection(string title, bool ifAnyUserDatabases, bool ifNoUserDatabases)
             : base(title, ifAnyUserDatabases, ifNoUserDatabases)
        {

        }

        [XmlElement]
        public string Text { get; set; }

    }
}
