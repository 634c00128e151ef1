using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.CustomControls;
using Brivitro.Model.Data.IgnoredObjects;
using DevExpress.XtraEditors;

namespace Brivitro.App.Forms.IgnoredObjects
{
    /// <summary>
    /// Lets the user tick the ignored objects of a documentation that the next import should bring in
    /// again.
    /// </summary>
    public class SelectIgnoredObjectsToReimportForm : BaseXtraForm
    {
        private readonly List<IgnoredObjectsExtended> ignoredObjects;

        private readonly CheckedListBox objectsCheckedListBox;

        public SelectIgnoredObjectsToReimportForm(List<IgnoredObjectsExtended> ignoredObjects)
        {
            this.ignoredObjects = ignoredObjects ?? new List<IgnoredObjectsExtended>();

            Text = "Select ignored objects to import";
            Size = new Size(520, 460);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var infoLabelControl = new LabelControl
            {
                Name = "infoLabelControl",
                Location = new Point(12, 12),
                Text = "Objects checked below will be imported again:"
            };
            objectsCheckedListBox = new CheckedListBox
            {
                Name = "objectsCheckedListBox",
                Location = new Point(12, 36),
                Size = new Size(480, 330),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                CheckOnClick = true
            };
            foreach (IgnoredObjectsExtended ignoredObject in this.ignoredObjects)
            {
                objectsCheckedListBox.Items.Add(GetDisplayText(ignoredObject));
            }

            var okSimpleButton = new SimpleButton
            {
                Name = "okSimpleButton",
                Text = "OK",
                Location = new Point(326, 378),
                Size = new Size(80, 26),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                DialogResult = DialogResult.OK
            };
            var cancelSimpleButton = new SimpleButton
            {
                Name = "cancelSimpleButton",
                Text = "Cancel",
                Location = new Point(412, 378),
                Size = new Size(80, 26),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                DialogResult = DialogResult.Cancel
            };
            Controls.AddRange(new Control[] { infoLabelControl, objectsCheckedListBox, okSimpleButton, cancelSimpleButton });
            AcceptButton = okSimpleButton;
            CancelButton = cancelSimpleButton;
        }

        /// <summary>
        /// Ticks the ignored objects with the given ids (those chosen the last time).
        /// </summary>
        public void PreSelectObjects(IEnumerable<int> ignoredObjectIds)
        {
            if (ignoredObjectIds == null)
            {
                return;
            }

            HashSet<int> ids = ignoredObjectIds.ToHashSet();
            for (int i = 0; i < ignoredObjects.Count; i++)
            {
                objectsCheckedListBox.SetItemChecked(i, ids.Contains(ignoredObjects[i].IgnoredObjectId));
            }
        }

        /// <summary>
        /// The ignored objects the user ticked.
        /// </summary>
        public IEnumerable<IgnoredObjectsExtended> GetSelectedIgnoredObjects()
        {
            return objectsCheckedListBox.CheckedIndices.Cast<int>().Select(i => ignoredObjects[i]).ToList();
        }

        private static string GetDisplayText(IgnoredObjectsExtended ignoredObject)
        {
            string name = string.IsNullOrEmpty(ignoredObject.Schema) ? ignoredObject.Name : $"{ignoredObject.Schema}.{ignoredObject.Name}";
            return $"{name} ({ignoredObject.ObjectType})";
        }
    }
}
