/*
 * Edits which objects and elements are linked to one glossary term. SetParameters loads the term
 * and its existing links into itemsByKey and lists them. Typing restarts a short timer whose tick
 * runs a search; the search adds newly found objects to itemsByKey and lists them with every
 * selected item. Checking an item records the wanted state on its link, and Save sends every item
 * in itemsByKey whose wanted state differs from its stored one, whether listed or not. Because
 * each key keeps one LinkItem across searches, earlier checks persist; without a loaded term,
 * searches do nothing.
 */
using Brivitro.App.Glossaries;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that links objects (tables, procedures, reports, lookups, their columns and
    /// parameters) to a glossary term. The objects already linked are listed checked; typing in
    /// the search field lists other objects, which are linked by checking them and unlinked by
    /// clearing them.
    /// </summary>
    public class AddLinksToTermForm : BaseXtraForm
    {
        /// <summary>
        /// Pause after the last keystroke before searching, so typing a word runs one search
        /// instead of one per character.
        /// </summary>
        private const int SEARCH_DELAY_MILLISECONDS = 400;
        /// <summary>
        /// Passed to the object search as its result limit.
        /// </summary>
        private const int MAX_SEARCH_RESULTS = 1000;

        private readonly TextBox searchTextBox;
        private readonly CheckedListBox objectsCheckedListBox;
        private readonly Button saveButton;
        private readonly Button cancelButton;
        private readonly System.Windows.Forms.Timer searchTimer;

        /// <summary>Every object listed so far, by its key (type, id, element type, element id).</summary>
        private readonly Dictionary<string, LinkItem> itemsByKey = new Dictionary<string, LinkItem>();
        /// <summary>
        /// Replaced by each new search and cancelled when a newer search starts or the form closes,
        /// so an outdated result is not listed.
        /// </summary>
        private CancellationTokenSource searchCancellationTokenSource;
        private TermObject term;
        private int termId;
        /// <summary>
        /// Makes ObjectsCheckedListBox_ItemCheck ignore checks raised while FillList re-adds items.
        /// </summary>
        private bool isFillingList;

        public AddLinksToTermForm()
        {
            Size = new Size(640, 520);
            MinimumSize = new Size(480, 400);
            MinimizeBox = false;
            ShowInTaskbar = false;

            searchTextBox = new TextBox { Name = "searchTextBox", Location = new Point(12, 12), Width = 600, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            objectsCheckedListBox = new CheckedListBox { Name = "objectsCheckedListBox", Location = new Point(12, 40), Size = new Size(600, 390), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, CheckOnClick = true, DisplayMember = nameof(LinkItem.DisplayName) };
            saveButton = new Button { Name = "saveButton", Text = "Save", Location = new Point(446, 444), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(532, 444), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { searchTextBox, objectsCheckedListBox, saveButton, cancelButton });
            CancelButton = cancelButton;

            searchTimer = new System.Windows.Forms.Timer { Interval = SEARCH_DELAY_MILLISECONDS };
            searchTimer.Tick += async (s, e) =>
            {
                // Stopped first so the tick fires once per pause instead of repeating every
                // interval while the search awaits.
                searchTimer.Stop();
                await SearchObjectsAsync(searchTextBox.Text.Trim());
            };
            // Stop then Start restarts the countdown, so only the last keystroke of a burst leads
            // to a search.
            searchTextBox.TextChanged += (s, e) => { searchTimer.Stop(); searchTimer.Start(); };
            objectsCheckedListBox.ItemCheck += ObjectsCheckedListBox_ItemCheck;
            saveButton.Click += SaveButton_Click;
            FormClosing += (s, e) =>
            {
                searchTimer.Stop();
                // A search still waiting finds its token cancelled afterwards and returns without
                // refilling the list.
                searchCancellationTokenSource?.Cancel();
            };
        }

        /// <summary>
        /// Sets the term to link objects to and lists its current links. An unknown term closes the
        /// dialog.
        /// </summary>
        public void SetParameters(int termId)
        {
            this.termId = termId;
            term = StaticData.UnitOfWork.Term.GetTerm(termId);
            // An unknown id ends with Abort, which callers can tell apart from OK and Cancel; term
            // stays null, so later searches return at once.
            if (term == null)
            {
                App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("Term does not exist in repository.", "Term does not exist",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, this);
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            Text = "Object links to the '" + term.Title + "' Term";
            // Existing links start both selected and currently added, so they count as unchanged
            // until the user clears one.
            foreach (var link in StaticData.UnitOfWork.GlossaryMappings.GetDataLinks<DataLinkObjectExtended>(termId))
            {
                var item = new LinkItem(new ObjectWithDataLinkExtended
                {
                    MappingId = link.MappingId,
                    TermId = termId,
                    ObjectId = link.ObjectId,
                    ObjectType = link.ObjectType,
                    ElementId = link.ElementId,
                    ElementType = link.ElementType,
                    IsCurrentlyAdded = true,
                    IsSelected = true
                }, GetDisplayName(link.FullNameWithTitleForObject, link.ElementName, link.ObjectType, link.ObjectId, link.ElementType, link.ElementId));
                // The indexer, not Add, so two links with the same key keep the last instead of
                // throwing.
                itemsByKey[item.Key] = item;
            }

            FillList(itemsByKey.Values.ToList());
        }

        /// <summary>
        /// Lists the objects whose names match the filter, with the ones checked so far; an empty
        /// filter lists the checked ones only.
        /// </summary>
        private async Task SearchObjectsAsync(string filter)
        {
            if (term == null)
            {
                return;
            }

            // Cancelling the previous source makes that search return at its token check; the
            // token is captured here, before the await, so this call checks its own.
            searchCancellationTokenSource?.Cancel();
            searchCancellationTokenSource = new CancellationTokenSource();
            var token = searchCancellationTokenSource.Token;

            try
            {
                var shownItems = new List<LinkItem>();
                if (!string.IsNullOrEmpty(filter))
                {
                    var objects = await StaticData.UnitOfWork.GlossaryMappings.GetObjectsWithDataLinksAsync(termId, filter, false,
                        GetLinkableTypes(), MAX_SEARCH_RESULTS, true, out _);
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    foreach (var found in objects)
                    {
                        string key = LinkItem.GetKey(found);
                        // An object found before keeps its existing LinkItem and the user's check;
                        // only new keys take their starting state from the query's mapping id.
                        if (!itemsByKey.TryGetValue(key, out var item))
                        {
                            found.TermId = termId;
                            found.IsCurrentlyAdded = found.MappingId != null;
                            found.IsSelected = found.IsCurrentlyAdded;
                            // The schema is prefixed only when present, e.g. "dbo" and "Orders"
                            // give "dbo.Orders".
                            string objectName = string.IsNullOrEmpty(found.ObjectSchema) ? found.ObjectNameWithTitle : found.ObjectSchema + "." + found.ObjectNameWithTitle;
                            item = new LinkItem(found, GetDisplayName(objectName, found.ElementName, found.ObjectType, found.ObjectId, found.ElementType, found.ElementId));
                            itemsByKey.Add(key, item);
                        }
                        shownItems.Add(item);
                    }
                }

                // Objects checked earlier stay listed while another filter is shown.
                shownItems.AddRange(itemsByKey.Values.Where(x => x.Link.IsSelected && !shownItems.Contains(x)));
                // With an empty filter only the selected items are listed: kept links plus objects
                // checked from earlier searches.
                FillList(shownItems);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private void FillList(List<LinkItem> items)
        {
            isFillingList = true;
            try
            {
                objectsCheckedListBox.Items.Clear();
                foreach (var item in items.OrderBy(x => x.DisplayName))
                {
                    objectsCheckedListBox.Items.Add(item, item.Link.IsSelected);
                }
            }
            finally
            {
                isFillingList = false;
            }
        }

        private void ObjectsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (isFillingList || objectsCheckedListBox.Items[e.Index] is not LinkItem item)
            {
                return;
            }

            item.Link.IsSelected = e.NewValue == CheckState.Checked;
            // E.g. clearing an existing link gives IsSelected false and IsCurrentlyAdded true, so
            // IsModified becomes true and Save sends it; checking it again resets IsModified to
            // false.
            item.Link.IsModified = item.Link.IsSelected != item.Link.IsCurrentlyAdded;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads all of itemsByKey, so changes to items not in the current list are saved
                // too.
                var changed = itemsByKey.Values.Select(x => x.Link).Where(x => x.IsModified).ToList();
                if (changed.Count > 0)
                {
                    new GlossaryMappingService(StaticData.UnitOfWork).ProcessSavingDataLinks(changed);
                }

                // OK is returned even when nothing changed.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        /// <summary>
        /// The types objects of which can be linked to a term: table-, procedure- and report-like
        /// objects, lookups, columns and parameters.
        /// </summary>
        private static List<SharedObjectTypeEnum.ObjectType> GetLinkableTypes()
        {
            // Enum.GetValues returns a value once per name, so Distinct drops repeats from members
            // that share a value.
            return Enum.GetValues(typeof(SharedObjectTypeEnum.ObjectType)).Cast<SharedObjectTypeEnum.ObjectType>()
                .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x) || SharedObjectTypeEnum.IsProcedureLikeObject(x) || SharedObjectTypeEnum.IsReportLikeObject(x)
                    || x == SharedObjectTypeEnum.ObjectType.Lookup || x == SharedObjectTypeEnum.ObjectType.Column || x == SharedObjectTypeEnum.ObjectType.Parameter)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// "object.element [type]"; the type and id stand in for a name the query did not return.
        /// </summary>
        private static string GetDisplayName(string objectName, string elementName, string objectType, int objectId, string elementType, int? elementId)
        {
            // E.g. objectName null, objectType "Table", objectId 5, elementId 7, elementName "Id",
            // elementType "Column" gives "Table 5.Id [Column]".
            string name = string.IsNullOrEmpty(objectName) ? objectType + " " + objectId : objectName;
            if (elementId != null)
            {
                name += "." + (string.IsNullOrEmpty(elementName) ? elementType + " " + elementId : elementName);
            }

            // The bracket shows the element's type when there is an element, otherwise the
            // object's type.
            return name + " [" + (elementId != null ? elementType : objectType) + "]";
        }

        /// <summary>
        /// One listed object with the link state the save reads.
        /// </summary>
        private class LinkItem
        {
            public LinkItem(ObjectWithDataLinkExtended link, string displayName)
            {
                Link = link;
                DisplayName = displayName;
                // Computed once here, so it matches the dictionary key only while the link's type
                // and id fields stay unchanged.
                Key = GetKey(link);
            }

            public ObjectWithDataLinkExtended Link { get; }
            public string DisplayName { get; }
            public string Key { get; }

            /// <summary>
            /// Returns the same text as DisplayMember, so the list shows the name either way.
            /// </summary>
            public override string ToString() => DisplayName;

            public static string GetKey(ObjectWithDataLink link)
            {
                // Null element fields become empty text, e.g. "Table|5||" for a table and
                // "Table|5|Column|7" for its column, so an object and each element get distinct
                // keys.
                return $"{link.ObjectType}|{link.ObjectId}|{link.ElementType}|{link.ElementId}";
            }
        }
    }
}
