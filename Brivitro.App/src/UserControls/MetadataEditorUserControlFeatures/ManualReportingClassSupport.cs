using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;

namespace Brivitro.App.UserControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Overrides only ContainerClass, so the inherited data setup and tracking use Reporting while
    /// ContainerObjectType stays Container.
    /// </summary>
    public class ManualReportingClassSupport : ManualDatabaseClassSupport
    {
        public override SharedDatabaseClassEnum.DatabaseClass ContainerClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;

        public ManualReportingClassSupport(WindowControls.MetadataEditorUserControl metadataEditorUserControl) : base(metadataEditorUserControl)
        {
        }
    }
}
