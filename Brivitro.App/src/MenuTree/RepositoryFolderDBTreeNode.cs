/*
 * Represents a folder node that groups objects of one database class under the repository. That
 * class serves as both the node's Class and ContainerClass, and its numeric value serves as the
 * node's Id. The folder keeps its own progress object, built from its name and type.
 */
using Brivitro.Model.Data.Progress;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
    public class RepositoryFolderDBTreeNode : DBTreeNode
    {
        private readonly SharedDatabaseClassEnum.DatabaseClass containedObjectsClass;
        private readonly NavigationObjectWithProgressForFolderNode progressObject;
        public override INavigationObjectWithProgress ProgressObject => progressObject;


        public override SharedDatabaseClassEnum.DatabaseClass? Class => this.containedObjectsClass;
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => this.containedObjectsClass;

        public override string Name => BaseName;
        public override int ContainerId => -1;
        /// <summary>
        /// For example, a folder for a class whose enum value is 3 gets Id 3, so each class's
        /// folder has a distinct Id.
        /// </summary>
        public override int Id => (int)ContainerClass;

        public RepositoryFolderDBTreeNode(SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType containedObjectsType, SharedDatabaseClassEnum.DatabaseClass containedObjectsClass)
        {
            ContainedObjectsObjectType = containedObjectsType;
            BaseName = SharedDatabaseClassEnum.GetRepositoryFolderName(containedObjectsClass);
            ObjectType = objectType;
            this.containedObjectsClass = containedObjectsClass;
            // This must stay after the BaseName and ObjectType assignments, because the progress
            // object is built from their values at this point.
            this.progressObject = new NavigationObjectWithProgressForFolderNode(BaseName, ObjectType);
        }
    }
}
