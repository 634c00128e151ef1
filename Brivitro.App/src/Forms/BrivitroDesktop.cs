/*
 * Holds app-wide references to the main form, the metadata editor control and the search panel in
 * settable static properties, and exposes four support objects read through the editor control.
 */
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.Search;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.Forms
{
    public static class BrivitroDesktop
    {
        public static MainForm MainForm { get; set; } = null;
        public static MetadataEditorUserControl MainControl { get; set; } = null;
        public static SearchPanelControl SearchPanel { get; set; } = null;
        /// <summary>
        /// Evaluated on each read, so these return null until MainControl is assigned and follow
        /// any later reassignment.
        /// </summary>
        public static CustomFieldsSupport CustomFieldsSupport => MainControl?.CustomFieldsSupport;
        public static GlossaryClassSupport GlossarySupport => MainControl?.GlossarySupport;
        public static SplashScreenManager SplashScreenManager => MainControl?.SplashScreenManager;
        public static DataLinksSupport DataLinksSupport => MainControl?.DataLinksSupport;
    }
}
