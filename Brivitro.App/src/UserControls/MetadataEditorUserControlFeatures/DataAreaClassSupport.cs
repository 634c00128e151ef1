/*
 * Supplies the DataArea container kind to the metadata editor, handing out an empty AreaData for
 * new containers and sending a data-area tracking event through its override of the base hook.
 */
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Uses the same Area object type and the same bare AreaData as BusinessAreaClassSupport; only
    /// ContainerClass DataArea and the tracking call differ.
    /// </summary>
    public class DataAreaClassSupport : BaseContainerSupport<Repository.EntityFrameworkModel.Models.Areas>, IContainerSupport
    {
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.DataArea;
        public override SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Area;

        /// <summary>
        /// Keeps the control in the inherited interface-typed field; no other member here reads it.
        /// </summary>
        public DataAreaClassSupport(WindowControls.MetadataEditorUserControl metadataEditorUserControl)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
        }

        /// <summary>
        /// The AreaData keeps only its default values, since nothing here derives a field from
        /// ContainerClass the way the domain and manual kinds do.
        /// </summary>
        public IContainerData GetDataForNewContainer()
        {
            return new AreaData();
        }

        /// <summary>
        /// Without this override the base method would run and nothing would be recorded for a new
        /// data area.
        /// </summary>
        public override void TrackAfterNewContainerAdded()
        {
            DomainsAndAreasTrackingHelper.TrackNewDataAreaAdd();
        }
    }
}
