/*
 * Holds one row of a bulk term grid and reports validation errors per column to the DevExpress
 * error provider. The Validate methods set flags from the row's values. IsNotValid and Image
 * combine these flags for display, and GetPropertyError turns a column's flag into an error text.
 * CycleInParents and MultipleParentsDetected can only be set from inside this assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Data.Glossary;
using Brivitro.Resources;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brivitro.App.Tools
{
    public class BulkTermModel : BaseRow, IDXDataErrorInfo
    {
        public BulkTermModel() {}

        public bool CycleInParents { get; internal set; }

        public string DescriptionHtml { get; set; }

        /// <summary>
        /// Alias for the inherited Description, so both names read and write the same text.
        /// </summary>
        public string DescriptionPlain
        {
            get => Description;
            set => Description = value;
        }

        public string EntryTitle { get; set; }

        public string EntryType { get; set; }

        public string ParentEntryTitle { get; set; }

        public string ParentEntryType { get; set; }

        /*
         * For correct display button red ("X") and hint when TITLE does not exist in excel row or is empty
         */
        public bool HasEmptyName { get; set; }

        /*
         * Red "X" for invalid rows, green checkmark for valid
         */
        public Image Image => IsNotValid ? DXErrorProvider.GetErrorIconInternal(ErrorType.Critical) : Resources.Resources.ok_16;

        /// <summary>
        /// Null until the term is written; the inserter then sets it to the new term id.
        /// </summary>
        public int? InsertedId { get; set; }

        /*
         * For correct display button red ("X") and hint when PARENT TITLE does not exist in excel row and in database for this database
         */
        public bool InvalidParentName { get; set; }

        public bool IsInserted => InsertedId.HasValue;

        /// <summary>
        /// A row is invalid if any of the six flags is set. Image uses this to choose between the
        /// error icon and the ok icon.
        /// </summary>
        public bool IsNotValid => HasEmptyName || InvalidParentName || UnknownEntryType || MultipleParentsDetected || UnknownParentEntryType || CycleInParents;

        /// <summary>
        /// Parent taken from the same bulk list. When it is set and not yet inserted, the inserter
        /// writes it before this row.
        /// </summary>
        public BulkTermModel ParentInBulkList { get; set; }

        /// <summary>
        /// Existing term used as the parent when no inserted parent from the bulk list is
        /// available.
        /// </summary>
        public TermObject ParentInDb { get; set; }

        public bool UnknownEntryType { get; set; } = false;

        public bool UnknownParentEntryType { get; set; } = false;

        public bool MultipleParentsDetected { get; internal set; } = false;

        /// <summary>
        /// Left empty, so no row-level error is shown; errors appear only on single columns.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        /// <summary>
        /// Called for each column by the grid. Columns other than these four never get an error.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == nameof(ParentEntryTitle))
            {
                CheckParentEntryTitleError(info);
            }
            else if (propertyName == nameof(EntryType))
            {
                CheckEntryTypeError(info);
            }
            else if (propertyName == nameof(ParentEntryType))
            {
                CheckParentEntryTypeError(info);
            }
            else if (propertyName == nameof(EntryTitle))
            {
                CheckEntryTitleError(info);
            }
        }

        private void CheckEntryTitleError(ErrorInfo info)
        {
            if (HasEmptyName)
            {
                info.ErrorText = "Title is required";
                info.ErrorType = ErrorType.Critical;
            }
        }

        private void CheckEntryTypeError(ErrorInfo info)
        {
            if (UnknownEntryType)
            {
                info.ErrorText = "Unknown entry type";
                info.ErrorType = ErrorType.Critical;
            }
        }

        private void CheckParentEntryTypeError(ErrorInfo info)
        {
            if (UnknownParentEntryType)
            {
                info.ErrorText = "Unknown parent entry type";
                info.ErrorType = ErrorType.Critical;
            }
        }

        /// <summary>
        /// Only one message is shown, checked in this order: parent not found, several matches,
        /// then a cycle.
        /// </summary>
        private void CheckParentEntryTitleError(ErrorInfo info)
        {
            if (InvalidParentName)
            {
                // Example: with ParentEntryType "Category" the text reads "Can't find term with
                // provided title and type"; with a blank type it stops after "title".
                info.ErrorText = $"Can't find term with provided title{(!string.IsNullOrWhiteSpace(ParentEntryType) ? " and type" : null)}";
                info.ErrorType = ErrorType.Critical;
            }
            else if (MultipleParentsDetected)
            {
                // With a blank parent type the user is asked to supply one. With a type given, the
                // text says the row cannot be processed.
                info.ErrorText = $"Multiple entries detected with provided title{(string.IsNullOrWhiteSpace(ParentEntryType) ? ". Provide the parent entry type." : " and type. Cannot process bulk inserting of this row.")}";
                info.ErrorType = ErrorType.Critical;
            } 
            else if (CycleInParents)
            {
                info.ErrorText = "Cycle in terms tree detected";
                info.ErrorType = ErrorType.Critical;
            }
        }

        /// <summary>
        /// Matches case-insensitively against the given titles, so "term" becomes a listed "Term".
        /// A null EntryType matches nothing and is flagged unknown.
        /// </summary>
        public void ValidateEntryType(List<string> validEntryTypeTitles)
        {
            string entryType = validEntryTypeTitles.FirstOrDefault(x => x.Equals(EntryType, StringComparison.OrdinalIgnoreCase));

            //to set correct spelling
            if (entryType != null)
            {
                EntryType = entryType;
            }
            UnknownEntryType = entryType == null;
        }

        public void ValidateParentEntryType(List<string> validEntryTypeTitles)
        {
            string entryType = validEntryTypeTitles.FirstOrDefault(x => x.Equals(ParentEntryType, StringComparison.OrdinalIgnoreCase));

            //to set correct spelling
            if (entryType != null)
            {
                ParentEntryType = entryType;
            }
            // Unlike the entry type, a blank parent type is allowed and never flagged.
            UnknownParentEntryType = !string.IsNullOrWhiteSpace(ParentEntryType) && entryType == null;
        }

        public void ValidateTitle()
        {
            // Whitespace-only titles count as empty.
            HasEmptyName = string.IsNullOrWhiteSpace(EntryTitle);
        }
    }
}
