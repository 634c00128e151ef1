using System.Collections.Generic;
using System.Drawing;

namespace Brivitro.App.Classes
{
    /// <summary>
    /// One source type as listed for choosing what to import: its type, the name shown, its
    /// image (greyed out without a connector), the upgrade link shown without a connector, and
    /// the folders the type's import is listed under.
    /// </summary>
    public class DBMSGridModel
    {
        public string Type { get; }
        public string DisplayName { get; }
        public Image Image { get; }
        public string UpgradeLink { get; }
        public IEnumerable<string> ImportFolders { get; }

        public DBMSGridModel(string type, string displayName, Image image, string upgradeLink, IEnumerable<string> importFolders)
        {
            Type = type;
            DisplayName = displayName;
            Image = image;
            UpgradeLink = upgradeLink;
            ImportFolders = importFolders;
        }
    }
}
