/*
 * Holds two fixed palettes, a light one and a dark one, and tracks which one is active. Each
 * palette pairs a control-suite skin name with the colors the program paints its own elements
 * with. CurrentSkin starts as the light palette. SetSkin(skin) replaces it and then passes its
 * skin name to the suite's default look and feel, so every suite control repaints. The
 * parameterless SetSkin reapplies whatever is current. Colors read through CurrentSkin follow a
 * switch, while colors read straight from DefaultSkin or DarkSkin do not.
 */
using System.Drawing;
using DevExpress.LookAndFeel;

namespace Brivitro.App.Tools.UI
{
    /// <summary>
    /// The program's light and dark skins and the one in use. <see cref="SetSkin"/> applies the
    /// current skin to every control of the control suite.
    /// </summary>
    public static class SkinsManager
    {
        /// <summary>
        /// The light palette, which is also the fallback whenever SetSkin receives null. Its
        /// SkinName is passed unchanged to SetSkinStyle, so it must be a name the suite knows.
        /// FromArgb with three arguments gives alpha 255, so every color here is opaque. The
        /// property has no setter, but the initializer shows that the object's properties can be
        /// written. A change made through this property therefore reaches every holder of this
        /// instance, including CurrentSkin while the light palette is active.
        /// </summary>
        public static BrivitroSkin DefaultSkin { get; } = new BrivitroSkin
        {
            SkinName = "WXI",
            IsDarkTheme = false,
            ControlBackColor = Color.FromArgb(255, 255, 255),
            ControlForeColor = Color.FromArgb(32, 31, 30),
            DisabledForeColor = Color.FromArgb(161, 159, 157),
            DeletedObjectForeColor = Color.FromArgb(164, 38, 44),
            ListSelectionForeColor = Color.FromArgb(255, 255, 255),
            SearchHighlightColor = Color.FromArgb(255, 241, 118),
            TreeListBadgeBackColor = Color.FromArgb(225, 223, 221),
            DisabledFunctionalitiesBackColor = Color.FromArgb(222, 236, 249),
            DisabledFunctionalitiesForeColor = Color.FromArgb(32, 31, 30),
            GreenBackColor = Color.FromArgb(223, 246, 221),
            RedBackColor = Color.FromArgb(253, 231, 233),
            WarningInfoPanelBackColor = Color.FromArgb(255, 244, 206),
            GridAccentRedGridRowForeColor = Color.FromArgb(196, 43, 28),
            GridNonEditableColumnsBackColor = Color.FromArgb(243, 242, 241),
            DDLExampleBackColor = Color.FromArgb(243, 242, 241),
            DDLExampleForeColor = Color.FromArgb(96, 94, 92),
            CodeBlockNumbersCellColor = Color.FromArgb(237, 235, 233),
            CodeBlockContentCellColor = Color.FromArgb(250, 249, 248),
            ProgressBarBackgroundColor = Color.FromArgb(225, 223, 221),
            ProgressAreaLoadingBarColor = Color.FromArgb(142, 192, 236),
            ProgressAreaCompleteBarColor = Color.FromArgb(0, 103, 192),
            ProgressContainerLoadingBarColor = Color.FromArgb(156, 212, 150),
            ProgressContainerCompleteBarColor = Color.FromArgb(16, 124, 16),
            ProgressFolderLoadingBarColor = Color.FromArgb(255, 214, 153),
            ProgressFolderCompleteBarColor = Color.FromArgb(202, 80, 16),
            ProgressObjectLoadingBarColor = Color.FromArgb(200, 180, 230),
            ProgressObjectCompleteBarColor = Color.FromArgb(92, 46, 145)
        };

        /// <summary>
        /// The dark counterpart, setting the same properties as the light palette. IsDarkTheme set
        /// to true is what IsCurrentSkinDark reports. A property left out of either initializer
        /// gets BrivitroSkin's own default rather than the other palette's value, so both lists
        /// must be kept in step.
        /// </summary>
        public static BrivitroSkin DarkSkin { get; } = new BrivitroSkin
        {
            SkinName = "WXI Dark",
            IsDarkTheme = true,
            ControlBackColor = Color.FromArgb(32, 32, 32),
            ControlForeColor = Color.FromArgb(243, 242, 241),
            DisabledForeColor = Color.FromArgb(121, 119, 117),
            DeletedObjectForeColor = Color.FromArgb(255, 153, 164),
            ListSelectionForeColor = Color.FromArgb(255, 255, 255),
            SearchHighlightColor = Color.FromArgb(122, 104, 0),
            TreeListBadgeBackColor = Color.FromArgb(72, 70, 68),
            DisabledFunctionalitiesBackColor = Color.FromArgb(40, 56, 72),
            DisabledFunctionalitiesForeColor = Color.FromArgb(243, 242, 241),
            GreenBackColor = Color.FromArgb(35, 66, 32),
            RedBackColor = Color.FromArgb(68, 39, 38),
            WarningInfoPanelBackColor = Color.FromArgb(67, 53, 25),
            GridAccentRedGridRowForeColor = Color.FromArgb(255, 153, 164),
            GridNonEditableColumnsBackColor = Color.FromArgb(45, 45, 45),
            DDLExampleBackColor = Color.FromArgb(45, 45, 45),
            DDLExampleForeColor = Color.FromArgb(200, 198, 196),
            CodeBlockNumbersCellColor = Color.FromArgb(50, 49, 48),
            CodeBlockContentCellColor = Color.FromArgb(41, 40, 39),
            ProgressBarBackgroundColor = Color.FromArgb(72, 70, 68),
            ProgressAreaLoadingBarColor = Color.FromArgb(40, 80, 120),
            ProgressAreaCompleteBarColor = Color.FromArgb(76, 194, 255),
            ProgressContainerLoadingBarColor = Color.FromArgb(40, 90, 40),
            ProgressContainerCompleteBarColor = Color.FromArgb(108, 203, 95),
            ProgressFolderLoadingBarColor = Color.FromArgb(110, 70, 30),
            ProgressFolderCompleteBarColor = Color.FromArgb(252, 163, 88),
            ProgressObjectLoadingBarColor = Color.FromArgb(70, 50, 100),
            ProgressObjectCompleteBarColor = Color.FromArgb(180, 150, 230)
        };

        /// <summary>
        /// Static property initializers run in textual order, so DefaultSkin is already built when
        /// this runs. Moving this line above DefaultSkin would make CurrentSkin start as null. The
        /// private setter means only SetSkin can change it.
        /// </summary>
        public static BrivitroSkin CurrentSkin { get; private set; } = DefaultSkin;

        /// <summary>
        /// Evaluated on every read, so it always reflects the latest SetSkin call.
        /// </summary>
        public static bool IsCurrentSkinDark => CurrentSkin.IsDarkTheme;

        /// <summary>
        /// Applies the current skin to the control suite.
        /// </summary>
        public static void SetSkin()
        {
            // Assigns CurrentSkin to itself, so the only effect is sending the current skin name
            // to the suite again.
            SetSkin(CurrentSkin);
        }

        /// <summary>
        /// Makes the skin the current one and applies it to the control suite.
        /// </summary>
        public static void SetSkin(BrivitroSkin skin)
        {
            // A null argument falls back to the light palette, so CurrentSkin is never null after
            // this line. It is assigned before the suite call, so it already holds the new palette
            // even if SetSkinStyle throws.
            CurrentSkin = skin ?? DefaultSkin;
            // Reads CurrentSkin rather than skin, so a null argument applies the light palette's
            // name. The change is made on UserLookAndFeel.Default, which affects every suite
            // control that uses the default look and feel.
            UserLookAndFeel.Default.SetSkinStyle(CurrentSkin.SkinName);
        }
    }
}
