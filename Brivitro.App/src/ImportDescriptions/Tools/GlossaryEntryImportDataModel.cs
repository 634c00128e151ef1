/*
 * Represents one glossary entry row being imported: the entry title, the entry type, and an
 * optional parent title and type. ValidateData clears earlier results, checks these values in a
 * fixed order, and rewrites types into the casing of the known type titles. It stops at the first
 * problem and stores it in VerificationResult. That result then drives IsValid, the row's status
 * icon and, through IDXDataErrorInfo, the error text shown on individual cells.
 */
using Brivitro.App.Common;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Brivitro.Shared.Tools.Utils;
using System;

namespace Brivitro.App.ImportDescriptions.Tools
{
    public class GlossaryEntryImportDataModel : ImportDataModel, IDXDataErrorInfo
    {
        public override int? IdProperty => GlossaryEntryId;
        [DisplayName("Glossary Entry Id")]
        public int? GlossaryEntryId { get; set; }
        [DisplayName("Entry Title")]
        public string EntryTitle { get; set; }
        [DisplayName("Entry Type")]
        public string EntryType { get; set; }
        [DisplayName("Parent Entry Title")]
        public string ParentEntryTitle { get; set; }
        [DisplayName("Parent Entry Type")]
        public string ParentEntryType { get; set; }

        /// <summary>
        /// Null after ClearData, and set only when ValidateData finds a problem.
        /// </summary>
        public Result VerificationResult { get; set; }
        /// <summary>
        /// A row with no verification result counts as valid; only a failed result, added to the
        /// base check, makes it invalid.
        /// </summary>
        public override bool IsValid => base.IsValid && VerificationResult?.IsFailure != true;

        public override Image StatusImage
        {
            get
            {
                // Only the first error's level picks the icon; when there is no error level, the
                // base image is returned.
                ErrorLevel? errorLevel = VerificationResult?.Errors?.FirstOrDefault()?.ErrorLevel;
                if (errorLevel is ErrorLevel errorLevelResult)
                {
                    return DXErrorProvider.GetErrorIconInternal(errorLevelResult.ToErrorType());
                }
                else
                {
                    return base.StatusImage;
                }
            }
        }

        public override void ClearData()
        {
            base.ClearData();
            GlossaryEntryId = null;
            VerificationResult = null;
        }

        public bool ValidateData(List<string> validEntryTypeTitles)
        {
            // Clearing first drops the id and any earlier result, so each run starts fresh, and a
            // passing run leaves VerificationResult null.
            this.ClearData();

            if (string.IsNullOrWhiteSpace(EntryTitle))
            {
                VerificationResult = Result.Error(nameof(EntryTitle), "Entry title cannot be empty.");
                return false;
            }
            if (string.IsNullOrWhiteSpace(EntryType))
            {
                VerificationResult = Result.Error(nameof(EntryType), "Entry type cannot be empty.");
                return false;
            }
            // A parent type without a parent title is rejected, while a parent title alone is
            // accepted and its type is left empty.
            if (string.IsNullOrWhiteSpace(ParentEntryTitle) && !string.IsNullOrWhiteSpace(ParentEntryType))
            {
                VerificationResult = Result.Error(nameof(ParentEntryTitle), "Parent entry's title cannot be empty if parent's type is provided.");
                return false;
            }
            
            // Matching ignores case, and the stored type takes the list's spelling: with "Term" in
            // the list, an input of "term" becomes "Term".
            string mappedEntryType = validEntryTypeTitles.FirstOrDefault(entryTypeTitle =>
                !string.IsNullOrWhiteSpace(EntryType) && entryTypeTitle.Equals(EntryType, StringComparison.OrdinalIgnoreCase));
            if (mappedEntryType == null)
            {
                VerificationResult = Result.Error(nameof(EntryType), "Unknown entry type.");
                return false;
            }
            EntryType = mappedEntryType;

            // The parent type is checked only when one is given, and it is rewritten into the
            // list's casing in the same way.
            if (!string.IsNullOrWhiteSpace(ParentEntryType))
            {
                string mappedParentEntryType = validEntryTypeTitles.FirstOrDefault(x => x.Equals(ParentEntryType, StringComparison.OrdinalIgnoreCase));
                if (mappedParentEntryType == null)
                {
                    VerificationResult = Result.Error(nameof(ParentEntryType), "Unknown parent entry type.");
                    return false;
                }
                ParentEntryType = mappedParentEntryType;
            }

            return true;
        }

        /// <summary>
        /// No row-level error is reported here; errors surface only per property.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // ValidateData records property names with nameof, so this lookup matches the grid's
            // property name and puts the message and its level on the offending cell.
            ResultError resultError = VerificationResult?.Errors?.FirstOrDefault(error => error.PropertyName == propertyName);
            if (resultError != null)
            {
                info.ErrorText = resultError.Message;
                info.ErrorType = resultError.ErrorLevel.ToErrorType();
            }
        }
    }
}
