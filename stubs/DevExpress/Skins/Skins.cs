// Stand-in for the DevExpress WinForms control suite (DevExpress.Skins): skin registration is recorded; no skin is drawn, so the default look stays.
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public enum SkinProductId { Common, Editors, Bars, Ribbon, Grid, TreeList, Docking, Tab, Form, Dashboard }

    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public class SkinImage
    {
        public Image Image { get; set; }
    }

    public class SkinColor
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class SkinElement
    {
        public SkinElement(string name) { Name = name; }
        public string Name { get; }
        public SkinImage Image { get; } = new SkinImage();
        public SkinImage Glyph { get; } = new SkinImage();
        public SkinColor Color { get; } = new SkinColor();
        public SkinProperties Properties { get; } = new SkinProperties();
    }

    /// <summary>A skin element's named values.</summary>
    public class SkinProperties : Dictionary<string, object>
    {
        public int GetInteger(string name, int defaultValue)
        {
            return TryGetValue(name, out object value) && value is int number ? number : defaultValue;
        }
    }

    public class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public Skin(string name) { Name = name; }
        public string Name { get; }
        public Dictionary<string, Color> Colors { get; } = new Dictionary<string, Color>();

        public SkinElement this[string elementName]
        {
            get
            {
                if (!elements.TryGetValue(elementName, out SkinElement element))
                {
                    elements[elementName] = element = new SkinElement(elementName);
                }
                return element;
            }
        }

        /// <summary>
        /// This stub returns the colour unchanged, unlike DevExpress, where a system colour is
        /// mapped to this skin's version of it.
        /// </summary>
        public Color GetSystemColor(Color color) { return color; }
    }

    public class SkinManager
    {
        private readonly List<Assembly> assemblies = new List<Assembly>();
        private static readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();

        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>The assemblies registered as skin sources.</summary>
        public IReadOnlyList<Assembly> RegisteredAssemblies { get { return assemblies; } }

        public void RegisterAssembly(Assembly assembly)
        {
            if (assembly != null && !assemblies.Contains(assembly))
            {
                assemblies.Add(assembly);
            }
        }

        /// <summary>
        /// This stub does nothing here, unlike DevExpress, where the call turns on skinned borders
        /// and title bars for forms.
        /// </summary>
        public static void EnableFormSkins() { }

        public static void EnableMdiFormSkins() { }

        public static Skin GetSkin(SkinProductId product, ISkinProvider provider)
        {
            string key = product + "/" + (provider?.SkinName ?? string.Empty);
            lock (skins)
            {
                if (!skins.TryGetValue(key, out Skin skin))
                {
                    skins[key] = skin = new Skin(provider?.SkinName);
                }
                return skin;
            }
        }

        public static SkinElement GetSkinElement(SkinProductId product, ISkinProvider provider, string elementName)
        {
            return GetSkin(product, provider)[elementName];
        }
    }

    public static class EditorsSkins
    {
        public static Skin GetSkin(ISkinProvider provider) { return SkinManager.GetSkin(SkinProductId.Editors, provider); }
    }
}
