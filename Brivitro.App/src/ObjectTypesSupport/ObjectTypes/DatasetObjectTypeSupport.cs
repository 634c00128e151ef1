/*
 * Describes the Dataset type on top of TableLikeObjectTypeSupport, turning on manual adding and
 * designing, external id, URL and embed URL, and the adding or removing of lineage processes. It
 * also gives datasets their own node type, export label and menu type, icons, a lineage hint text
 * and purple diagram colours in place of the base greys.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraBars;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class DatasetObjectTypeSupport : TableLikeObjectTypeSupport
    {
        #region Overriden methods, properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Dataset;
        public override bool CanAddNewObject => true;
        public override Image AddNewObjectLargeImage => Resources.Resources.dataset_add_32;
        public override Image AddNewObjectImage => Resources.Resources.dataset_add_16;
        /// <summary>
        /// The base leaves this null; datasets use the DevExpress default bar button style for the
        /// add button.
        /// </summary>
        public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.Default;
        public override bool CanBeDesignedManually => true;
        public override Image DesignObjectLargeImage => Resources.Resources.design_dataset_32;
        public override Image DesignObjectImage => Resources.Resources.design_dataset_16;
        public override bool CanAddNewProcess => true;
        public override bool CanRemoveProcess => true;
        public override bool HasExternalId => true;
        public override bool HasURL => true;
        public override bool HasEmbedURL => true;
        /// <summary>
        /// A fixed label, so the base rule that reads SupportsExport and the shared TypeString does
        /// not apply.
        /// </summary>
        public override string ExportTypeLabel => "dataset";
        public override bool CanEditScriptInDesign => true;
        public override string NewColumnDefaultName => "column";
        public override string ExportMenuType => "datasets";
        public override Image ObjectTypeImage => Resources.Resources.dataset_16;
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Dataset;

        public override string ProcessInfoText
        {
            get
            {
                // The embedded newline splits the hint over two lines.
                return "Right click\nto add or edit process";
            }
        }

        /// <summary>
        /// Light fill, dark-mode fill and border replace the base greys for dataset boxes on
        /// diagrams.
        /// </summary>
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#FFE7FF");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#C471D2");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#A67AAC");
        #endregion
    }
}
