/*
 * Gives table-like object types a shared set of constant answers through expression-bodied
 * overrides. A subclass such as the view type overrides only what differs and inherits everything
 * else. Nothing here is sealed, so unlike the report-like base every value can be replaced, and
 * renaming on the tree is enabled. The class also turns on bulk add, tables-and-columns progress,
 * description import and the design-table bar button, which neither the report-like nor the
 * procedure-like base sets.
 */
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase
{
    /// <summary>
    /// Shared defaults for table-like types such as views; subtypes swap images and colours but
    /// inherit process, search and description behaviour.
    /// </summary>
    public abstract class TableLikeObjectTypeSupport : BaseObjectTypeSupport, IObjectTypeSupport
    {
        public override bool IsOpenInWebSupported => true;
        public override bool IsSaveButtonVisible => true;
        public override bool IsDesignButtonVisible => true;
        public override bool IsVisibleInObjectBrowser => true;
        public override bool HasHtmlDescription => true;
        public override bool HasSuggestedDescriptions => true;
        public override bool HasHistory => true;
        public override bool SupportsExport => true;
        public override bool HasSummaryControl => true;

        public override bool CanBeRenamedOnTree => true;
        public override bool HasTablesAndColumnsProgress => true;
        public override bool CanAddNewObject => true;
        public override Image AddNewObjectLargeImage => Resources.Resources.table_add_32;
        public override Image AddNewObjectImage => Resources.Resources.table_add_16;
        /// <summary>
        /// Drop-down style lets the add button offer more than one way to add an object.
        /// </summary>
        public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.DropDown;

        /// <summary>
        /// Bulk add has its own large and small images. A subclass that keeps bulk add enabled
        /// without overriding them shows the table images, which the view type avoids by overriding
        /// both.
        /// </summary>
        public override bool HasBulkAddObjects => true;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_tables_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_tables_16;

        public override bool CanBeDesignedManually => true;
        public override Image DesignObjectLargeImage => Resources.Resources.design_table_32;
        public override Image DesignObjectImage => Resources.Resources.design_table_16;
        public override bool HasDefaultProcess => true;
        /// <summary>
        /// The view type sets this to true again itself, so changing it here alters only table-like
        /// types that do not override it.
        /// </summary>
        public override bool IsDesignTableBarButtonVisible => true;

        /// <summary>
        /// The view type replaces all three colours, so these values reach only table-like types
        /// that keep the defaults.
        /// </summary>
        public override Color DiagramObjectColor => ColorTranslator.FromHtml("#edf2fa");
        public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#274981");
        public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#487ac6");

        public override bool IsTypeAllowedForDragging => true;
        
        public override bool CanAddNewProcess => true;
        public override bool CanRemoveProcess => true;
        public override string ProcessInfoText => "Right click\nto add or edit process";
        public override bool SupportsSearch => true;
        
        public override bool CanImportDescriptions => true;
        /// <summary>
        /// Default name given to a newly added column; report-like types use "field" instead.
        /// </summary>
        public override string NewColumnDefaultName => "column";
        /// <summary>
        /// Tab caption for the columns list. Visualization sets its own caption of "Fields", while
        /// the view type keeps this one.
        /// </summary>
        public override string ColumnsTabCaption => "Columns";
    }
}
