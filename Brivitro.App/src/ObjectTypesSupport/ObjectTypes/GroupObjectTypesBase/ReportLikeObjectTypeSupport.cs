/*
 * Gives report-like object types one shared set of fixed answers. Each member is an
 * expression-bodied override that returns a constant, so reads through IObjectTypeSupport keep no
 * state. Subclasses such as the visualization type override only what differs and inherit the
 * rest. CanBeRenamedOnTree is sealed, so it is the one value here that no subclass can change.
 */
using Brivitro.Resources;
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase
{
    /// <summary>
    /// Shared defaults for report-like types such as visualizations; these carry URLs, embed URLs
    /// and external ids.
    /// </summary>
    public abstract class ReportLikeObjectTypeSupport : BaseObjectTypeSupport, IObjectTypeSupport
    {
        public override bool IsOpenInWebSupported => true;
        public override bool IsSaveButtonVisible => true;
        public override bool IsDesignButtonVisible => true;
        /// <summary>
        /// URL, embed URL and external id are switched on together here, while the table-like and
        /// procedure-like bases leave these three to the base class.
        /// </summary>
        public override bool HasURL => true;
        public override bool HasEmbedURL => true;
        public override bool HasExternalId => true;
        public override bool IsVisibleInObjectBrowser => true;
        /// <summary>
        /// Process support is fully on: a default process plus adding and removing processes, which
        /// pairs with the right-click hint text below.
        /// </summary>
        public override bool HasDefaultProcess => true;
        public override bool CanAddNewProcess => true;
        public override bool CanRemoveProcess => true;
        public override bool HasHtmlDescription => true;
        public override bool HasSuggestedDescriptions => true;
        public override bool HasHistory => true;
        public override bool SupportsExport => true;
        /// <summary>
        /// Report-like objects take part in general export but are kept out of PDF export.
        /// </summary>
        public override bool SupportsPDFExport => false;
        public override bool HasSummaryControl => true;
        /// <summary>
        /// Sealed so that no report-like subtype can re-enable renaming from the tree.
        /// </summary>
        public sealed override bool CanBeRenamedOnTree => false;
        public override string ProcessInfoText => "Right click\nto add or edit process";

        /// <summary>
        /// Because these are expression-bodied, ColorTranslator.FromHtml parses the hex string
        /// again on every read of the light fill, dark fill or border colour.
        /// </summary>
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#FFE4F5");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#AA336A");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#C48099");

        public override bool CanAddNewObject => true;
        public override Image AddNewObjectLargeImage => Resources.Resources.report_add_32;
        public override Image AddNewObjectImage => Resources.Resources.report_add_16;
        public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.Default;

        public override bool CanBeDesignedManually => true;
        public override Image DesignObjectLargeImage => Resources.Resources.design_report_32;
        public override Image DesignObjectImage => Resources.Resources.design_report_16;

        public override bool IsTypeAllowedForDragging => true;
        public override bool SupportsSearch => true;
        /// <summary>
        /// Visualization redeclares both default names with the same values, so a change here does
        /// not reach visualizations unless they change too.
        /// </summary>
        public override string NewColumnDefaultName => "field";
        public override string NewParameterDefaultName => "parameter";
    }
}
