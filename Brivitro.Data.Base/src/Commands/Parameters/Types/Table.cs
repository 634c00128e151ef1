using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// Class only for creating new and updating existing non-automatic tables.
    /// For synchronization, TableForSynchronization is used.
    /// </summary>
    public class Table : ObjectWithLinkedDomainsAreas
    {
        /// <summary>
        /// The two history flags record whether title and description changed, for history entries.
        /// </summary>
        public string Title { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public bool IsTitleChangedHistory { get; set; }
        public bool IsDescriptionChangedHistory { get; set; }
        /// <summary>
        /// Null when the table is not tied to a linked source.
        /// </summary>
        public int? LinkedSourceId { get; set; }

        public Table() : base()
        { }
    }
}
