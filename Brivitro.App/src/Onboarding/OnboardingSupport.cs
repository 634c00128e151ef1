using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Brivitro.App.Onboarding
{
    /// <summary>
    /// Short hints shown once next to the part of a screen they explain (e.g. the columns grid on
    /// first opening). Each hint is shown at most once while the program runs.
    /// </summary>
    public static class OnboardingSupport
    {
        public enum OnboardingMessages
        {
            AfterRunOpenInWebCatalog,
            ColumnsOpen,
            CreateColumnLinkToLookup,
            DocumentationExpandObjects,
            DomainsFolderOpened,
            Import,
            LinkableContainerContentShown,
            NewLookupAddedToTree,
            ViewHistoryDescriptionShown,
            ViewHistoryTitleShown,
            ViewScriptShown
        }

        /// <summary>
        /// How long a hint stays on screen, in milliseconds.
        /// </summary>
        private const int HintDuration = 10000;

        private static readonly object shownMessagesLock = new object();
        private static readonly HashSet<OnboardingMessages> shownMessages = new HashSet<OnboardingMessages>();

        private static readonly Dictionary<OnboardingMessages, string> texts = new Dictionary<OnboardingMessages, string>
        {
            [OnboardingMessages.AfterRunOpenInWebCatalog] = "Your documentation is ready. Right-click it to open it in the Web Catalog.",
            [OnboardingMessages.ColumnsOpen] = "Here are the columns of the object. Click a Title or Description cell to document a column.",
            [OnboardingMessages.CreateColumnLinkToLookup] = "Right-click a column to create a lookup for it or to link it to an existing lookup.",
            [OnboardingMessages.DocumentationExpandObjects] = "Expand a folder to see the objects of your documentation.",
            [OnboardingMessages.DomainsFolderOpened] = "Domains group objects from many sources by business area. Add a domain to start.",
            [OnboardingMessages.Import] = "Import finished. Expand the documentation to see what was imported.",
            [OnboardingMessages.LinkableContainerContentShown] = "These are the objects linked here. Drag objects from the tree to link more.",
            [OnboardingMessages.NewLookupAddedToTree] = "The new lookup is in the tree. Open it to review its values.",
            [OnboardingMessages.ViewHistoryDescriptionShown] = "Descriptions keep their history. Right-click a description to view its changes.",
            [OnboardingMessages.ViewHistoryTitleShown] = "Titles keep their history. Right-click a title to view its changes.",
            [OnboardingMessages.ViewScriptShown] = "Parse the script to build the data lineage of this object."
        };

        /// <summary>
        /// True while the hint has not been shown yet.
        /// </summary>
        public static bool CheckMessageCondition(this OnboardingMessages message)
        {
            lock (shownMessagesLock)
            {
                return !shownMessages.Contains(message);
            }
        }

        /// <summary>
        /// Forgets which hints were shown, so each is shown again.
        /// </summary>
        public static void ResetShownMessages()
        {
            lock (shownMessagesLock)
            {
                shownMessages.Clear();
            }
        }

        /// <summary>
        /// The hint for linked objects tells how to start when the container has no objects yet.
        /// </summary>
        public static void AdjustMessageForLinkableContainerContentShown(bool dataSourceEmpty)
        {
            texts[OnboardingMessages.LinkableContainerContentShown] = dataSourceEmpty
                ? "Nothing is linked here yet. Drag objects from the tree to link them."
                : "These are the objects linked here. Drag objects from the tree to link more.";
        }

        /// <summary>
        /// Shows the hint next to the area that getBounds returns (in the control's coordinates) and
        /// marks it as shown. Nothing is shown, and the callback gets false, when the hint was
        /// already shown, the control is gone or getBounds returns no area (e.g. the area is not
        /// visible). A title or text given here replaces the hint's own; the container type, when
        /// given, names what the hint is about.
        /// </summary>
        public static void ShowPanel(this OnboardingMessages message, Form owner, Control control, Func<Rectangle?> getBounds,
            string title = null, string text = null, SharedObjectTypeEnum.ObjectType? containerType = null, Action<bool> onClosedCallback = null)
        {
            Rectangle? bounds = null;
            if (control != null && !control.IsDisposed && control.IsHandleCreated && (owner == null || !owner.IsDisposed))
            {
                bounds = getBounds?.Invoke();
            }

            if (bounds == null || !message.CheckMessageCondition())
            {
                onClosedCallback?.Invoke(false);
                return;
            }

            lock (shownMessagesLock)
            {
                shownMessages.Add(message);
            }

            string hintText = text ?? texts[message];
            if (containerType != null)
            {
                hintText = SharedObjectTypeEnum.TypeToStringForSingle(containerType) + ": " + hintText;
            }

            var toolTip = new ToolTip
            {
                IsBalloon = true,
                ToolTipTitle = title ?? string.Empty
            };
            Point location = new Point(
                Math.Max(0, Math.Min(bounds.Value.Left, control.ClientSize.Width - 1)),
                Math.Max(0, Math.Min(bounds.Value.Bottom, control.ClientSize.Height - 1)));
            toolTip.Show(hintText, control, location, HintDuration);
            onClosedCallback?.Invoke(true);
        }

        /// <summary>
        /// The hint that a documentation's folder of objects of the given type can be expanded.
        /// </summary>
        public static void ShowPanel(SharedObjectTypeEnum.ObjectType folderObjectType, Form owner, Control control, Func<Rectangle?> getBounds,
            string title = null, string text = null)
        {
            OnboardingMessages.DocumentationExpandObjects.ShowPanel(owner, control, getBounds, title, text, folderObjectType);
        }

        /// <summary>
        /// Counts the edited rows of each watched column (e.g. Title), so that after saving the
        /// matching hint can be shown.
        /// </summary>
        public static void SetOnboardingOnCellValueChanged(CellValueChangedEventArgs e,
            Dictionary<string, (GridColumn column, OnboardingMessages columnTipElement)> modifiedColumns,
            Dictionary<string, int> modifiedRows)
        {
            string fieldName = e?.Column?.FieldName;
            if (fieldName == null || modifiedColumns == null || modifiedRows == null || !modifiedColumns.ContainsKey(fieldName))
            {
                return;
            }

            modifiedRows[fieldName] = modifiedRows.TryGetValue(fieldName, out int count) ? count + 1 : 1;
        }

        /// <summary>
        /// After saving: for each watched column that was edited, shows its hint over the column's
        /// header.
        /// </summary>
        public static void CheckOnboarding(Dictionary<string, (GridColumn column, OnboardingMessages columnTipElement)> modifiedColumns,
            Dictionary<string, int> modifiedRows)
        {
            if (modifiedColumns == null || modifiedRows == null)
            {
                return;
            }

            foreach (var fieldName in modifiedRows.Where(x => x.Value > 0).Select(x => x.Key).ToList())
            {
                if (!modifiedColumns.TryGetValue(fieldName, out var watched) || !watched.columnTipElement.CheckMessageCondition())
                {
                    continue;
                }

                Control grid = watched.column?.View?.GridControl;
                watched.columnTipElement.ShowPanel(grid?.FindForm(), grid, () => grid == null ? null : new Rectangle(0, 0, grid.ClientSize.Width, 0));
            }
        }
    }
}
