/*
 * Represents a folder whose children are its non-hidden subdirectories; files are never listed.
 * Child lookup swallows failures, so a folder that is missing or cannot be read expands to
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Brivitro.App.UserControls.ConnectAndSynchDataLakeForm.SelectingDataControls.Base.HierarchyModel
{
    public class DirectoryItem : Item
    {
        public DirectoryItem(string name) : base(name) { }

        public override List<Item> GetChildItems()
        {
            List<Item> result = new List<Item>();
            try
            {
                if (Directory.Exists(this.FullName))
                {
                    var directories = Directory.GetDirectories(this.FullName);
                    // A subdirectory whose attributes cannot be read is left out rather than
                    // stopping the listing.
                    result.AddRange(directories.Where(x =>
                        {
                            try
                            {
                                return (File.GetAttributes(x) & FileAttributes.Hidden) != FileAttributes.Hidden;
                            }
                            catch
                            {
                                return false;
                            }
                        })
                        .Select(x => new DirectoryItem(x)));
                }
            }
            catch {}

            return result;
        }

        protected override string GetName(string fullName)
        {
            // Keeps only the last path segment, e.g. a path ending in \Projects\Data yields Data.
            return Path.GetFileName(fullName);
        }
    }
}
