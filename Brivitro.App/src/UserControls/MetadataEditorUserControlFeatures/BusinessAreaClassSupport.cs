/*
 * Supplies the BusinessArea container kind to the metadata editor: it hands out an empty AreaData
 * for a new container and records a business-area tracking event through the override below.
 */
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Shares the Area object type with DataAreaClassSupport; only ContainerClass (BusinessArea
    /// here) tells the two apart.
    /// </summary>
    public class BusinessAreaClassSupport : BaseContainerSupport<Repository.EntityFrameworkModel.Models.Areas>, IContainerSupport
    {
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.BusinessArea;
        public override SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Area;

        /// <summary>
        /// The concrete control is stored in the inherited field typed as
        /// IMetadataEditorUserControl, so the control class must implement that interface for this
        /// assignment to compile.
        /// </summary>
        public BusinessAreaClassSupport(WindowControls.MetadataEditorUserControl metadataEditorUserControl)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
        }

        /// <summary>
        /// Returns a bare AreaData with no Type set, unlike the domain kinds, which fill Type from
        /// ContainerClass.
        /// </summary>
        public IContainerData GetDataForNewContainer()
        {
            return new AreaData();
        }

        /// <summary>
        /// Replaces the empty base method with the business-area tracking call.
        /// </summary>
        public override void TrackAfterNewContainerAdded()
        {
            DomainsAndAreasTrackingHelper.TrackNewBusinessAreaAdd();
        }
    }
}
