/*
 * Gives procedure-like object types a shared set of fixed capabilities and appearance. It turns on
 * design, saving, processes, history, export, search, dragging and tree renaming, and supplies a
 * red diagram palette, procedure icons and parameter captions. Subclasses inherit these values
 * unless they override them.
 */
using Brivitro.Resources;
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase
{
    public abstract class ProcedureLikeObjectTypeSupport : BaseObjectTypeSupport, IObjectTypeSupport
    {
        public override bool IsOpenInWebSupported => true;
        public override bool IsSaveButtonVisible => true;
        public override bool IsDesignButtonVisible => true;
        public override bool IsVisibleInObjectBrowser => true;
        public override bool CanGetTableIDsOnScript => true;
        public override bool HasDefaultProcess => true;
        public override bool CanAddNewProcess => true;
        public override bool CanRemoveProcess => true;
        public override bool HasHtmlDescription => true;
        public override bool HasSuggestedDescriptions => true;
        public override bool HasHistory => true;
        public override bool SupportsExport => true;
        public override bool HasSummaryControl => true;
        /// <summary>
        /// The embedded newline splits the hint into two lines wherever it is displayed.
        /// </summary>
        public override string ProcessInfoText => "Right click\nto add or edit process";

        public override bool CanAddNewObject => true;
        public override bool CanBeDesignedManually => true;
        public override bool CanBeRenamedOnTree => true;

        /// <summary>
        /// Each color is parsed from its hex string on every read, because these are
        /// expression-bodied properties. Dark mode uses a deeper shade of the same red family.
        /// </summary>
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#fae9e9");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#832121");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#c62d2d");

        public override Image AddNewObjectLargeImage => Resources.Resources.procedure_add_32;
        public override Image AddNewObjectImage => Resources.Resources.procedure_add_16;
        /// <summary>
        /// Default gives a plain add button. The view type uses DropDown for the same property.
        /// </summary>
        public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.Default;

        public override Image DesignObjectLargeImage => Resources.Resources.design_procedure_32;
        public override Image DesignObjectImage => Resources.Resources.design_procedure_16;

        public override bool IsTypeAllowedForDragging => true;
        public override bool SupportsSearch => true;
        /// <summary>
        /// Parameters are labelled as inputs and outputs, and new ones get the base name
        /// "parameter".
        /// </summary>
        public override string ParametersTabCaption => "Input/Output";

        public override string NewParameterDefaultName => "parameter";
    }
}
