/*
 * Base for the per-kind container support classes, holding the editor control reference and
 * requiring each kind to state its database class and object type, with optional tracking.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    public abstract class BaseContainerSupport<T> where T : class
    {
        protected WindowControls.IMetadataEditorUserControl metadataEditorUserControl = null;

        public abstract SharedDatabaseClassEnum.DatabaseClass ContainerClass { get; }
        public abstract SharedObjectTypeEnum.ObjectType ContainerObjectType { get; }

        public virtual void TrackAfterNewContainerAdded()
        {
        }
    }
}
