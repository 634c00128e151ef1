/*
 * Edits the set of catalog objects linked to one container, keeping two lists: initialLinks,
 * loaded once when the dialog is shown, and links, the working copy the user changes. Typing in
 * the search box restarts a timer; when it fires, a cancellable subclass search runs and fills the
 * results list with the matches that are not linked yet. Add and Remove change only links. Save
 * compares links with initialLinks by object identity to find the added and removed links and
 * passes both sets to the subclass. SetParameters must run before the dialog is shown, because the
 * load reads objectId at that point.
 */
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Domains
{
    /// <summary>
    /// Dialog that links catalog objects to one container (a domain or an area). The objects
    /// already linked are listed; typing in the search field lists matching objects, which can be
    /// added, and linked objects can be removed. Saving passes the added and removed links to the
    /// subclass, which loads, searches and saves for its kind of container.
    /// </summary>
    public abstract class BaseAddLinksForm : BaseXtraForm
    {
        /// <summary>
        /// Debounce delay: a search runs 400 ms after the last keystroke rather than on every
        /// keystroke.
        /// </summary>
        private const int SEARCH_DELAY_MILLISECONDS = 400;

        private readonly TextBox searchTextBox;
        private readonly ListBox searchResultsListBox;
        private readonly LabelControl headerInformationLabel;
        private readonly ListBox linkedObjectsListBox;
        private readonly Button addButton;
        private readonly Button removeButton;
        private readonly Button saveButton;
        private readonly Button cancelButton;
        private readonly System.Windows.Forms.Timer searchTimer;

        /// <summary>
        /// The links as loaded; it is not edited after loading and is the baseline that Save
        /// compares against.
        /// </summary>
        private readonly List<ObjectWithLinkForDomainAreaExtended> initialLinks = new List<ObjectWithLinkForDomainAreaExtended>();
        /// <summary>
        /// The links as currently edited; this is what the linked list shows and what Add and
        /// Remove change.
        /// </summary>
        private readonly List<ObjectWithLinkForDomainAreaExtended> links = new List<ObjectWithLinkForDomainAreaExtended>();
        /// <summary>
        /// Replaced on each search; cancelling the previous source lets the results of an older
        /// search be dropped.
        /// </summary>
        private CancellationTokenSource searchCancellationTokenSource;
        private CancellationTokenSource loadingCancellationTokenSource;

        /// <summary>
        /// Id of the container whose links are loaded, searched and saved; it is set by
        /// SetParameters.
        /// </summary>
        protected int objectId;
        protected string objectTitle;
        /// <summary>
        /// Set by any add or remove and cleared after loading and after saving; while it is true,
        /// FormClosing asks before changes are discarded.
        /// </summary>
        protected bool isModified;

        protected BaseAddLinksForm()
        {
            Size = new Size(640, 560);
            MinimumSize = new Size(480, 420);
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;

            TitleLabelControl = new LabelControl { Name = "titleLabelControl", Location = new Point(12, 12), AutoSize = true };
            searchTextBox = new TextBox { Name = "searchTextBox", Location = new Point(12, 40), Width = 600, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            // Multiple selection lets several results be added at once, by button or by
            // double-click.
            searchResultsListBox = new ListBox { Name = "searchResultsListBox", Location = new Point(12, 68), Size = new Size(510, 150), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, DisplayMember = nameof(ObjectWithLinkForDomainArea.ObjectNameWithSchemaAndTitle), SelectionMode = SelectionMode.MultiExtended };
            addButton = new Button { Name = "addButton", Text = "Add", Location = new Point(532, 68), Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            headerInformationLabel = new LabelControl { Name = "headerInformationLabel", Location = new Point(12, 228), AutoSize = false, Size = new Size(600, 32), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            linkedObjectsListBox = new ListBox { Name = "linkedObjectsListBox", Location = new Point(12, 264), Size = new Size(510, 210), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, DisplayMember = nameof(ObjectWithLinkForDomainArea.ObjectNameWithSchemaAndTitle), SelectionMode = SelectionMode.MultiExtended };
            removeButton = new Button { Name = "removeButton", Text = "Remove", Location = new Point(532, 264), Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            saveButton = new Button { Name = "saveButton", Text = "Save", Location = new Point(446, 484), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(532, 484), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { TitleLabelControl, searchTextBox, searchResultsListBox, addButton, headerInformationLabel, linkedObjectsListBox, removeButton, saveButton, cancelButton });
            AcceptButton = saveButton;
            CancelButton = cancelButton;

            searchTimer = new System.Windows.Forms.Timer { Interval = SEARCH_DELAY_MILLISECONDS };
            searchTimer.Tick += SearchTimer_Tick;
            // Stop followed by Start restarts the interval, so typing "ord" quickly runs one
            // search for "ord" 400 ms after the last key instead of three searches.
            searchTextBox.TextChanged += (s, e) => { searchTimer.Stop(); searchTimer.Start(); };
            addButton.Click += (s, e) => AddSelectedSearchResults();
            searchResultsListBox.DoubleClick += (s, e) => AddSelectedSearchResults();
            removeButton.Click += (s, e) => RemoveSelectedLinks();
            saveButton.Click += SaveButton_Click;
            FormClosing += BaseAddLinksForm_FormClosing;
            Shown += BaseAddLinksForm_Shown;
        }

        /// <summary>
        /// The container's name and icon at the top of the dialog.
        /// </summary>
        protected LabelControl TitleLabelControl { get; }

        /// <summary>
        /// Stores the container id used by the load in Shown, by each search and by Save;
        /// subclasses may override it to do more.
        /// </summary>
        public virtual void SetParameters(int objectId)
        {
            this.objectId = objectId;
        }

        /// <summary>
        /// Lets a subclass set the text shown above the linked objects list.
        /// </summary>
        protected void SetHeaderInformation(string text)
        {
            headerInformationLabel.Text = text;
        }

        /// <summary>
        /// Loads the links already stored for the container; it is called once, when the dialog is
        /// shown.
        /// </summary>
        protected abstract Task<List<ObjectWithLinkForDomainArea>> GetExistingLinksById(int id, CancellationToken cancellationToken);

        /// <summary>
        /// Searches the linkable objects matching the filter, limited to the given type names.
        /// </summary>
        protected abstract Task<List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(int id, string filter, IEnumerable<string> types, CancellationToken cancellationToken);

        /// <summary>
        /// Receives the added and removed links in one array, told apart by their LinkIsForAdding
        /// and LinkIsForDeleting flags.
        /// </summary>
        protected abstract void ProcessSavingDataLinks(int id, ObjectWithLinkForDomainAreaExtended[] changedObjects);

        /// <summary>
        /// Receives the loaded baseline together with the added and removed sets; it is called
        /// right after the save.
        /// </summary>
        protected abstract void TrackAddingLinks(ObjectWithLinkForDomainAreaExtended[] initialObjects, ObjectWithLinkForDomainAreaExtended[] addedObjects,
            ObjectWithLinkForDomainAreaExtended[] removedObjects);

        /// <summary>
        /// The kinds of objects that can be linked to a domain or an area: tables, procedures and
        /// reports of every kind, lookups, documentations and linked sources.
        /// </summary>
        protected virtual IEnumerable<string> LinkableObjectTypes =>
            Enum.GetValues<SharedObjectTypeEnum.ObjectType>()
                .Where(x => SharedObjectTypeEnum.IsRegularObject(x) || x == SharedObjectTypeEnum.ObjectType.Lookup
                    || x == SharedObjectTypeEnum.ObjectType.Database || x == SharedObjectTypeEnum.ObjectType.LinkedSource)
                .Select(x => SharedObjectTypeEnum.TypeToString(x))
                .Where(x => x != null)
                .Distinct();

        /// <summary>
        /// Runs when the dialog first appears, so the window shows before the links have loaded.
        /// </summary>
        private async void BaseAddLinksForm_Shown(object sender, EventArgs e)
        {
            loadingCancellationTokenSource = new CancellationTokenSource();
            try
            {
                // FormClosing cancels this token, so closing the dialog during the load ends it
                // quietly through the OperationCanceledException branch.
                var existingLinks = await GetExistingLinksById(objectId, loadingCancellationTokenSource.Token);
                initialLinks.Clear();
                links.Clear();
                // A null result counts as no links. Each link is converted twice, so the two lists
                // hold separate objects: removing from links by reference, or changing a link's
                // flags, leaves initialLinks untouched.
                foreach (var link in existingLinks ?? new List<ObjectWithLinkForDomainArea>())
                {
                    initialLinks.Add(ToExtended(link));
                    links.Add(ToExtended(link));
                }
                RefreshLinkedObjectsList();
                // Filling the lists is not a user change, so the flag is cleared here.
                isModified = false;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private async void SearchTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes it fire once per pause in typing.
            searchTimer.Stop();
            searchCancellationTokenSource?.Cancel();
            searchCancellationTokenSource = new CancellationTokenSource();
            var token = searchCancellationTokenSource.Token;
            string filter = searchTextBox.Text.Trim();

            // An empty or spaces-only filter clears the results without searching.
            if (filter.Length == 0)
            {
                searchResultsListBox.DataSource = null;
                return;
            }

            try
            {
                var results = await GetObjectsWithDataLinksAsync(objectId, filter, LinkableObjectTypes.ToList(), token);
                // A newer search, or closing the dialog, may cancel this one while it waits; its
                // results are then dropped so an older query cannot overwrite a newer one.
                if (!token.IsCancellationRequested)
                {
                    // Objects already in links are left out, so the results never offer an object
                    // that is already linked.
                    searchResultsListBox.DataSource = results
                        .Where(x => !links.Any(y => IsSameObject(x, y)))
                        .ToList();
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private void AddSelectedSearchResults()
        {
            var selected = searchResultsListBox.SelectedItems.OfType<ObjectWithLinkForDomainArea>().ToList();
            foreach (var item in selected)
            {
                // An object that is already linked is skipped, so adding it twice has no effect.
                if (links.Any(x => IsSameObject(x, item)))
                {
                    continue;
                }
                var link = ToExtended(item);
                // Marked for adding only if it was not linked when the dialog loaded, so re-adding
                // an object removed earlier counts as no change; Save sets these flags again from
                // its own comparison.
                link.LinkIsForAdding = !initialLinks.Any(x => IsSameObject(x, item));
                links.Add(link);
                isModified = true;
            }

            if (selected.Count > 0)
            {
                // The added items are taken out of the current results instead of running a new
                // search; if no list is bound, the cast gives null and DataSource stays null.
                searchResultsListBox.DataSource = (searchResultsListBox.DataSource as List<ObjectWithLinkForDomainArea>)?
                    .Where(x => !selected.Contains(x)).ToList();
                RefreshLinkedObjectsList();
            }
        }

        private void RemoveSelectedLinks()
        {
            // The items are the Extended objects held in links, so Remove finds them by reference.
            var selected = linkedObjectsListBox.SelectedItems.OfType<ObjectWithLinkForDomainAreaExtended>().ToList();
            foreach (var link in selected)
            {
                links.Remove(link);
                isModified = true;
            }
            RefreshLinkedObjectsList();
        }

        private void RefreshLinkedObjectsList()
        {
            // Clearing DataSource before assigning a new list makes the ListBox rebind to the new
            // list, and DisplayMember is set again so items show ObjectNameWithSchemaAndTitle.
            linkedObjectsListBox.DataSource = null;
            linkedObjectsListBox.DisplayMember = nameof(ObjectWithLinkForDomainArea.ObjectNameWithSchemaAndTitle);
            // A new sorted list is built on each refresh; the order by display text does not
            // affect the order of links.
            linkedObjectsListBox.DataSource = links.OrderBy(x => x.ObjectNameWithSchemaAndTitle).ToList();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // For example, links loaded as {A, B} and now {B, C} give added {C} and removed
                // {A}; an object removed and then re-added appears in neither set.
                var addedObjects = links.Where(x => !initialLinks.Any(y => IsSameObject(x, y))).ToArray();
                var removedObjects = initialLinks.Where(x => !links.Any(y => IsSameObject(x, y))).ToArray();
                // These flags override any set during editing, so the subclass sees exactly the
                // comparison result.
                foreach (var added in addedObjects)
                {
                    added.LinkIsForAdding = true;
                    added.LinkIsForDeleting = false;
                }
                foreach (var removed in removedObjects)
                {
                    removed.LinkIsForAdding = false;
                    removed.LinkIsForDeleting = true;
                }

                // The subclass is called only when something changed; it gets one array with the
                // added links first and the removed ones after them.
                if (addedObjects.Length > 0 || removedObjects.Length > 0)
                {
                    ProcessSavingDataLinks(objectId, addedObjects.Concat(removedObjects).ToArray());
                    TrackAddingLinks(initialLinks.ToArray(), addedObjects, removedObjects);
                }

                // The flag is cleared and OK is set before Close, so FormClosing does not ask
                // about unsaved changes.
                isModified = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // A failure leaves the dialog open with the edits kept, so Save can be tried
                // again.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private void BaseAddLinksForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops any pending search and cancels a running load or search before the close goes
            // ahead.
            searchTimer.Stop();
            searchCancellationTokenSource?.Cancel();
            loadingCancellationTokenSource?.Cancel();

            // Asks only about unsaved edits when the dialog closes other than by saving (OK) or
            // with Abort; any answer but Yes cancels the close.
            if (isModified && DialogResult != DialogResult.OK && DialogResult != DialogResult.Abort)
            {
                var answer = MessageBox.Show(this, "Links have been changed. Close without saving?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        private static bool IsSameObject(ObjectWithLinkForDomainArea first, ObjectWithLinkForDomainArea second)
        {
            // Objects match by ObjectId, ObjectDocumentationId and type name, ignoring case, so
            // "Table" and "TABLE" with equal ids count as one object; the link id and the titles
            // play no part.
            return first.ObjectId == second.ObjectId
                && first.ObjectDocumentationId == second.ObjectDocumentationId
                && string.Equals(first.ObjectType, second.ObjectType, StringComparison.OrdinalIgnoreCase);
        }

        private static ObjectWithLinkForDomainAreaExtended ToExtended(ObjectWithLinkForDomainArea source)
        {
            // Copies the shown object fields into a new Extended instance; the link flags are not
            // copied and are set later by AddSelectedSearchResults and Save.
            return new ObjectWithLinkForDomainAreaExtended
            {
                ObjectDocumentationId = source.ObjectDocumentationId,
                ObjectDocumentationClass = source.ObjectDocumentationClass,
                ObjectLinkId = source.ObjectLinkId,
                ObjectId = source.ObjectId,
                ObjectType = source.ObjectType,
                ObjectTypeEnum = source.ObjectTypeEnum,
                ObjectName = source.ObjectName,
                ObjectSchema = source.ObjectSchema,
                ObjectTitle = source.ObjectTitle,
                ObjectSubtype = source.ObjectSubtype,
                ObjectDocumentationTitle = source.ObjectDocumentationTitle,
                ObjectDocumentationType = source.ObjectDocumentationType,
                ObjectDocumentationShowSchema = source.ObjectDocumentationShowSchema,
                ObjectDocumentationShowSchemaOverride = source.ObjectDocumentationShowSchemaOverride,
                TermTypeCode = source.TermTypeCode
            };
        }
    }
}
