using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Model.Sections
{
    /// <summary>
    /// A section of the start page: its title and whether it is shown when the repository has
    /// user databases, when it has none, or both.
    /// </summary>
    public abstract class SectionModel
    {
        protected SectionModel()
        {
        }

        protected SectionModel(string title) : this(title, true, true)
        {
        }

        protected SectionModel(string title, bool ifAnyUserDatabases, bool ifNoUserDatabases)
        {
            Title = title;
            IfAnyUserDatabases = ifAnyUserDatabases;
            IfNoUserDatabases = ifNoUserDatabases;
        }

        [XmlElement]
        public string Title { get; set; }

        [XmlElement]
        public bool IfAnyUserDatabases { get; set; } = true;

        [XmlElement]
        public bool IfNoUserDatabases { get; set; } = true;

        /// <summary>
        /// Whether the section is shown for a repository with or without user databases.
        /// </summary>
        public bool IsVisible(bool anyUserDatabases)
        {
            return anyUserDatabases ? IfAnyUserDatabases : IfNoUserDatabases;
        }
    }
}
