/*
 * Section model for a database list: it passes the title and two user-database flags to
 * SectionModel and adds an optional XML-serialized row count.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model.Sections
{
    public class DatabasesListSection : SectionModel
    {
        public DatabasesListSection() : base()
        {

        }

        public DatabasesListSection(string title, bool ifAnyUserDatabases, bool ifNoUserDatabases)
            : base(title, ifAnyUserDatabases, ifNoUserDatabases)
        {

        }
        [XmlElement]
        public int? RowsCount { get; set; }
    }
}
