/*
 * Supplies the DataDomain container kind: new containers get DomainData typed from ContainerClass,
 * and adding one records a data-domain tracking event.
 */
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using System;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    public class DataDomainClassSupport : BaseContainerSupport<Repository.EntityFrameworkModel.Models.Domains>, IContainerSupport
    {
        /// <summary>
        /// This value feeds GetDataForNewContainer, so changing it changes the Type given to every
        /// new data domain.
        /// </summary>
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.DataDomain;
        public override SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Domain;

        public DataDomainClassSupport(WindowControls.MetadataEditorUserControl metadataEditorUserControl)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
        }

        /// <summary>
        /// Type is computed from ContainerClass at each call, giving the DataDomain identifier; the
        /// code matches BusinessDomainClassSupport except for that class value.
        /// </summary>
        public IContainerData GetDataForNewContainer()
        {
            return new DomainData()
            {
                Type = SharedDatabaseClassEnum.GetManualTypeIdentificator(ContainerClass)
            };
        }

        /// <summary>
        /// Overrides the empty base hook with the data-domain tracking call.
        /// </summary>
        public override void TrackAfterNewContainerAdded()
        {
            DomainsAndAreasTrackingHelper.TrackNewDataDomainAdd();
        }
    }
}
