/*
 * Checks a classification row before it is saved. It returns the first rule that fails as an error
 * tied to a form control name, or success if none fail. The rules run in order: the title must be
 * present, the short name must be present and at most 10 characters, exactly one used field must
 * have the classification class, and finally the edit controller checks that the title is unique.
 */
using System;
using System.Linq;
using Brivitro.App.Classification.Forms;
using Brivitro.App.Classification.UserControls.Classes;
using Brivitro.Model.Data.Classificator;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Classification.Services
{
    public class ClassificatorValidator
    {
        public Result ValidateEnteredData(ClassificatorModelRow modelRow, ClassificatorEditController editController)
        {
            // Validate Name
            if (string.IsNullOrWhiteSpace(modelRow.Title))
            {
                return Result.Error("NameTextEdit", "Classification's name cannot be empty.", ErrorLevel.Error);
            }
            
            // Validate Short name
            if (string.IsNullOrWhiteSpace(modelRow.DisplayName))
            {
                return Result.Error("DisplayNameTextEdit", "Short name is required.", ErrorLevel.Error);
            }

            // The whitespace check above guarantees DisplayName is non-null here; a 10-character
            // short name passes, while 11 characters fails.
            if (modelRow.DisplayName.Length > 10)
            {
                return Result.Error("DisplayNameTextEdit", "Short name cannot be longer than 10 characters.", ErrorLevel.Error);
            }

            // Validate classification fields
            if (modelRow.UsedFields.Count(x => x.IsClassificatorCustomFieldClass) != 1)
            {
                // Both zero and two or more matching fields fail this rule.
                return Result.Error("classificationFieldsLabel", "Classification must have exactly one field with class <i>Classification</i>.", ErrorLevel.Error);
            }

            // Validate title unique
            var validateTitleOk = editController.ValidateClassificatorTitle();
            // The controller's uniqueness check runs only after all the local checks have passed.
            if (!validateTitleOk)
            {
                return Result.Error("NameTextEdit", $"The name '{modelRow.Title}' is already taken by another Classification.", ErrorLevel.Error);
            }

            return Result.Success();
        }
    }
}
