/*
 * Supplies the Report object type's settings on top of ReportLikeObjectTypeSupport: its enum
 * value, the export label and menu key, and the captions and default names for its parameter and
 * column tabs.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Resources;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class ReportObjectTypeSupport : ReportLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Report;
        public override string ExportTypeLabel => "report";
        public override string ParametersTabCaption => "Parameters";
        /// <summary>
        /// Report columns are presented as visualizations, so the tab caption and the default name
        /// for a new column both use that word.
        /// </summary>
        public override string ColumnsTabCaption => "Visualizations and fields";
        public override string NewColumnDefaultName => "visualization";
        public override string NewParameterDefaultName => "parameter";
        public override string ExportMenuType => "reports";
    }
}
