using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// Progress of a folder node, which has no repository row of its own: its points are summed
    /// from the objects in it.
    /// </summary>
    public class NavigationObjectWithProgressForFolderNode : NavigationObjectWithProgress
    {
        public string BaseName { get; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; }

        public NavigationObjectWithProgressForFolderNode(string baseName, SharedObjectTypeEnum.ObjectType objectType)
        {
            BaseName = baseName;
            ObjectType = objectType;
        }
    }
}
