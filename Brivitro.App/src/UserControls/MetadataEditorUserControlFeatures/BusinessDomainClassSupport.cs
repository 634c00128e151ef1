/*
 * Supplies the BusinessDomain container kind: a new container gets DomainData whose Type is
 * derived from ContainerClass, and the tracking override records a business-domain event.
 */
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using System;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    public class BusinessDomainClassSupport : BaseContainerSupport<Repository.EntityFrameworkModel.Models.Domains>, IContainerSupport
    {
        /// <summary>
        /// Pairs with the Domain object type, which DataDomainClassSupport shares, so
        /// ContainerClass alone separates the two domain kinds.
        /// </summary>
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.BusinessDomain;
        public override SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Domain;

        public BusinessDomainClassSupport(WindowControls.MetadataEditorUserControl metadataEditorUserControl)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
        }

        /// <summary>
        /// Type comes from GetManualTypeIdentificator on ContainerClass, so it follows this class's
        /// BusinessDomain value; DataDomainClassSupport runs the same code and gets the DataDomain
        /// identifier instead.
        /// </summary>
        public IContainerData GetDataForNewContainer()
        {
            return new DomainData()
            {
                Type = SharedDatabaseClassEnum.GetManualTypeIdentificator(ContainerClass)
            };
        }

        /// <summary>
        /// Overrides the empty base hook so adding a business domain is recorded.
        /// </summary>
        public override void TrackAfterNewContainerAdded()
        {
            DomainsAndAreasTrackingHelper.TrackNewBusinessDomainAdd();
        }
    }
}
