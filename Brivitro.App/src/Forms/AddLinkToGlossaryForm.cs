/*
 * Links one object, or one element of it, to glossary terms through a filtered checklist.
 * SetParameters loads the terms with any existing link, marks each with the target object and
 * element, and fills the list. Each keystroke in the filter box refills the list from the same
 * terms list. Checking a term records the wanted state on the term itself, so checks survive
 * refiltering, and Save sends only the terms whose wanted state differs from the stored link.
 * SetParameters has to run before the dialog is shown, or the list stays empty.
 */
using Brivitro.App.Glossaries;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Glossary;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that links an object (or one of its elements, such as a column) to glossary terms:
    /// every term is listed, the ones already linked checked; checking and clearing terms and
    /// saving adds and removes the links. Closes with OK when something was saved.
    /// </summary>
    public class AddLinkToGlossaryForm : BaseXtraForm
    {
        private readonly TextBox filterTextBox;
        private readonly CheckedListBox termsCheckedListBox;
        /// <summary>
        /// Holds the state of every loaded term, including terms the filter hides; the list box
        /// only shows a view of it.
        /// </summary>
        private List<TermObjectWithLinkExtended> terms = new List<TermObjectWithLinkExtended>();
        /// <summary>
        /// Set while FillList re-adds items, so any ItemCheck raised then is not recorded as a user
        /// change.
        /// </summary>
        private bool isFillingList;

        public AddLinkToGlossaryForm()
        {
            Text = "Link to terms";
            Size = new Size(520, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;

            filterTextBox = new TextBox { Name = "filterTextBox", Location = new Point(12, 12), Width = 480, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            termsCheckedListBox = new CheckedListBox { Name = "termsCheckedListBox", Location = new Point(12, 40), Size = new Size(480, 390), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, CheckOnClick = true, DisplayMember = nameof(TermObjectWithLink.Title) };
            var saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Location = new Point(326, 440), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(412, 440), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { filterTextBox, termsCheckedListBox, saveSimpleButton, cancelSimpleButton });
            CancelButton = cancelSimpleButton;

            filterTextBox.TextChanged += (s, e) => FillList();
            termsCheckedListBox.ItemCheck += (s, e) =>
            {
                if (!isFillingList && termsCheckedListBox.Items[e.Index] is TermObjectWithLinkExtended term)
                {
                    term.IsSelected = e.NewValue == CheckState.Checked;
                    // True only when the wanted state differs from the stored link: checking and
                    // then clearing an unlinked term leaves it false, so Save sends nothing for
                    // that term.
                    term.IsModified = term.IsSelected != term.IsCurrentlyAdded;
                }
            };
            saveSimpleButton.Click += (s, e) => Save();
        }

        public void SetParameters(string objectType, int objectId, int? elementId, IEnumerable<string> elementTypes, CustomFieldsSupport customFieldsSupport,
            bool contextShowSchema)
        {
            // Only the first non-empty element type is used; a null or all-empty sequence gives
            // null.
            string elementType = elementTypes?.FirstOrDefault(x => !string.IsNullOrEmpty(x));
            // A null result becomes an empty list, so the loops below and Save simply find
            // nothing.
            terms = StaticData.UnitOfWork.GlossaryMappings.GetTermsAndTermLinks<TermObjectWithLinkExtended>(null, objectId, elementId, objectType, elementType)
                ?? new List<TermObjectWithLinkExtended>();
            foreach (var term in terms)
            {
                term.ObjectId = objectId;
                term.ObjectType = objectType;
                term.ElementId = elementId;
                term.ElementType = elementType;
                // A term counts as linked when the query returned a mapping id; that is also its
                // starting check state, so nothing is modified yet.
                term.IsCurrentlyAdded = term.MappingId.HasValue;
                term.IsSelected = term.IsCurrentlyAdded;
                term.IsModified = false;
            }
            FillList();
        }

        private void FillList()
        {
            isFillingList = true;
            try
            {
                // The trimmed filter is matched anywhere in the title, ignoring case; an empty
                // filter shows every term, and a null title matches only the empty filter.
                string filter = filterTextBox.Text.Trim();
                termsCheckedListBox.Items.Clear();
                foreach (var term in terms
                    .Where(x => filter.Length == 0 || (x.Title ?? string.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    .OrderBy(x => x.Title))
                {
                    // The check comes from IsSelected, not from the old list box, so a term
                    // checked and then hidden by the filter is checked again when it reappears.
                    termsCheckedListBox.Items.Add(term, term.IsSelected);
                }
            }
            finally
            {
                isFillingList = false;
            }
        }

        private void Save()
        {
            try
            {
                // Read from terms rather than from the list box, so changed terms the filter hides
                // are saved too.
                var changedTerms = terms.Where(x => x.IsModified).ToList();
                if (changedTerms.Count > 0)
                {
                    new GlossaryMappingService(StaticData.UnitOfWork).ProcessSavingDataLinks(changedTerms);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // Nothing changed gives Cancel, so the caller sees no save.
                    DialogResult = DialogResult.Cancel;
                }
                Close();
            }
            catch (Exception ex)
            {
                // Close is not reached on failure, so the dialog stays open with the user's checks
                // intact.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }
    }
}
