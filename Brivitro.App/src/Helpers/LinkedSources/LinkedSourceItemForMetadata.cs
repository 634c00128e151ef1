using Brivitro.Model.Data.LinkedSources;

namespace Brivitro.App.Helpers.LinkedSources
{
    /// <summary>
    /// A linked source as the metadata pickers list it, with the documented database it points
    /// to (DatabaseId and DatabaseTitle are that database's).
    /// </summary>
    public class LinkedSourceItemForMetadata
    {
        public LinkedSourceItemForMetadata(LinkedSourceObjectForMenuObject linkedSource)
        {
            LinkedSourceId = linkedSource?.Id;
            DisplayName = linkedSource?.DisplayName;
            ObjectType = linkedSource?.ObjectType;
            DatabaseId = linkedSource?.SourceDatabaseId;
            DatabaseTitle = linkedSource?.SourceDatabaseTitle;
            LinkedSourceDatabaseType = linkedSource?.SourceDatabaseType;
            LinkedSourceDatabaseClass = linkedSource?.SourceDatabaseClass;
        }

        public int? LinkedSourceId { get; }

        public string DisplayName { get; }

        public string ObjectType { get; }

        public int? DatabaseId { get; }

        public string DatabaseTitle { get; }

        public string LinkedSourceDatabaseType { get; }

        public string LinkedSourceDatabaseClass { get; }
    }
}
