using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraRichEdit;

namespace Brivitro.App.Tools.UI
{
    /// <summary>
    /// The colours the program paints with itself, on top of the control suite's skin of the same
    /// name. There is a light and a dark one (<see cref="SkinsManager"/>).
    /// </summary>
    public class BrivitroSkin
    {
        /// <summary>
        /// The control suite's skin these colours belong to.
        /// </summary>
        public string SkinName { get; init; }

        public bool IsDarkTheme { get; init; }

        public Color ControlBackColor { get; init; }
        public Color ControlForeColor { get; init; }
        public Color DisabledForeColor { get; init; }
        public Color DeletedObjectForeColor { get; init; }
        public Color ListSelectionForeColor { get; init; }
        public Color SearchHighlightColor { get; init; }
        public Color TreeListBadgeBackColor { get; init; }

        public Color DisabledFunctionalitiesBackColor { get; init; }
        public Color DisabledFunctionalitiesForeColor { get; init; }
        public Color GreenBackColor { get; init; }
        public Color RedBackColor { get; init; }
        public Color WarningInfoPanelBackColor { get; init; }

        public Color GridAccentRedGridRowForeColor { get; init; }
        public Color GridNonEditableColumnsBackColor { get; init; }

        public Color DDLExampleBackColor { get; init; }
        public Color DDLExampleForeColor { get; init; }
        public Color CodeBlockNumbersCellColor { get; init; }
        public Color CodeBlockContentCellColor { get; init; }

        public Color ProgressBarBackgroundColor { get; init; }
        public Color ProgressAreaLoadingBarColor { get; init; }
        public Color ProgressAreaCompleteBarColor { get; init; }
        public Color ProgressContainerLoadingBarColor { get; init; }
        public Color ProgressContainerCompleteBarColor { get; init; }
        public Color ProgressFolderLoadingBarColor { get; init; }
        public Color ProgressFolderCompleteBarColor { get; init; }
        public Color ProgressObjectLoadingBarColor { get; init; }
        public Color ProgressObjectCompleteBarColor { get; init; }

        /// <summary>
        /// The document's HTML with this skin's text and background colours replaced by the light
        /// skin's, so a description written under this skin is stored as it looks in the light one.
        /// </summary>
        public string GetHtmlTranslatedColors(RichEditDocumentServer richEditDocumentServer)
        {
            var html = richEditDocumentServer?.HtmlText;
            if (string.IsNullOrEmpty(html) || this == SkinsManager.DefaultSkin)
            {
                return html;
            }

            var translations = new Dictionary<Color, Color>
            {
                { ControlForeColor, SkinsManager.DefaultSkin.ControlForeColor },
                { ControlBackColor, SkinsManager.DefaultSkin.ControlBackColor }
            };
            foreach (var translation in translations)
            {
                html = html.Replace(ToHtml(translation.Key), ToHtml(translation.Value), System.StringComparison.OrdinalIgnoreCase);
            }

            return html;
        }

        private static string ToHtml(Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
    }
}
