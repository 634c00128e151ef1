// Stand-in for the DevExpress WinForms control suite (DevExpress.LookAndFeel): the chosen skin and style are kept; nothing is drawn differently.
using System;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel : ISkinProvider
    {
        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);

        public UserLookAndFeel(object owner) { Owner = owner; }

        public event EventHandler StyleChanged;

        public object Owner { get; }
        public string SkinName { get { return skinName; } }
        public string ActiveSkinName { get { return skinName; } }
        public LookAndFeelStyle Style { get { return style; } set { style = value; OnStyleChanged(); } }
        public ActiveLookAndFeelStyle ActiveStyle { get { return style == LookAndFeelStyle.Skin ? ActiveLookAndFeelStyle.Skin : (ActiveLookAndFeelStyle)(int)style; } }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public string ActiveSvgPaletteName { get; set; }

        public void SetSkinStyle(string name)
        {
            // Unlike the library, this leaves UseDefaultLookAndFeel unchanged, so
            // ActiveLookAndFeel can still return Default after a skin is set.
            skinName = name;
            style = LookAndFeelStyle.Skin;
            OnStyleChanged();
        }

        public void SetSkinStyle(string name, string paletteName)
        {
            ActiveSvgPaletteName = paletteName;
            SetSkinStyle(name);
        }

        public void SetFlatStyle() { Style = LookAndFeelStyle.Flat; }

        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != Default ? Default : this; } }

        protected virtual void OnStyleChanged() { StyleChanged?.Invoke(this, EventArgs.Empty); }
    }

}
