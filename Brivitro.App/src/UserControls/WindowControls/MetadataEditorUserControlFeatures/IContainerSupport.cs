/*
 * Describes a container kind for IContainerManager.StartAddingNewContainer: its object type and
 * database class, initial IContainerData, and a TrackAfterNewContainerAdded callback.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IContainerSupport
    {
        SharedObjectTypeEnum.ObjectType ContainerObjectType { get; }
        SharedDatabaseClassEnum.DatabaseClass ContainerClass { get; }

        IContainerData GetDataForNewContainer();
        void TrackAfterNewContainerAdded();
    }
}
