/*
 * Supplies the manual database container kind: new containers get ManualDatabaseData whose Type
 * and Class both derive from ContainerClass, and the tracking call passes ContainerClass as well.
 * Because each step reads the virtual ContainerClass, a subclass that overrides only that property
 * changes data and tracking together.
 */
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using System;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    public class ManualDatabaseClassSupport : BaseContainerSupport<Repository.EntityFrameworkModel.Models.Databases>, IContainerSupport
    {
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.Manual;
        /// <summary>
        /// The object type is the generic Container and does not depend on ContainerClass, so it
        /// stays the same in subclasses that change only the class.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Container;

        public ManualDatabaseClassSupport(WindowControls.MetadataEditorUserControl metadataEditorUserControl)
        {
            this.metadataEditorUserControl = metadataEditorUserControl;
        }

        /// <summary>
        /// Type is the manual type identifier and Class the string form of ContainerClass; both
        /// read the virtual property, so an override of ContainerClass changes both values.
        /// </summary>
        public IContainerData GetDataForNewContainer()
        {
            return new ManualDatabaseData()
            {
                Type = SharedDatabaseClassEnum.GetManualTypeIdentificator(ContainerClass),
                Class = SharedDatabaseClassEnum.TypeToString(ContainerClass)
            };
        }

        /// <summary>
        /// Unlike the domain and area kinds, this tracking call takes ContainerClass, so it records
        /// whichever class the instance reports.
        /// </summary>
        public override void TrackAfterNewContainerAdded()
        {
            WorkWithBrivitroTrackingHelper.TrackNewManualDatabaseAdd(ContainerClass);
        }
    }
}
