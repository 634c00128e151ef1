/*
 * Supplies the children of the computer node in the folder tree: five user special folders, then
 * every logical drive, each wrapped so that expanding it lists its subdirectories.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;

namespace Brivitro.App.UserControls.ConnectAndSynchDataLakeForm.SelectingDataControls.Base.HierarchyModel
{
    public class ComputerItem : Item
    {
        public ComputerItem(string name) : base(name) { }

        public override List<Item> GetChildItems()
        {
            List<Item> result = new List<Item>
            {
                new DirectoryItem(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)),
                new DirectoryItem(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)),
                new DirectoryItem(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)),
                new DirectoryItem(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)),
                new DirectoryItem(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos)),
            };
            // Drives are appended after the five special folders, in the order the system reports
            // them.
            result.AddRange(Environment.GetLogicalDrives().Select(x => new DriveItem(x)));

            return result;
        }
        /// <summary>
        /// The setter discards values, so the icon computed by the base constructor is dropped and
        /// this node always reports null.
        /// </summary>
        public override Image Image { get { return null; } protected set { } }
    }
}
