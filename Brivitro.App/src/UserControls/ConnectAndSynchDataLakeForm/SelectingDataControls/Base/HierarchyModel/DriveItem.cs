/*
 * Treats a drive root as a folder but names it without separators, so C:\ becomes C:, while its
 * display name keeps the full root path.
 */
using System.IO;

namespace Brivitro.App.UserControls.ConnectAndSynchDataLakeForm.SelectingDataControls.Base.HierarchyModel
{
    public class DriveItem : DirectoryItem
    {
        public DriveItem(string name) : base(name) { }

        protected override string GetName(string fullName)
        {
            return fullName.Replace(Path.DirectorySeparatorChar.ToString(), string.Empty);
        }

        protected override string GetDisplayName(string fullName)
        {
            return base.FullName;
        }
    }
}
