/*
 * Supports editing one classificator row. The constructor loads all classificators, the field
 * classes coded DOMAIN or CLASSIFICATION, and the field titles returned for classification. It
 * keeps the titles that are not this row's own fields as taken. The validation methods check a
 * field title against those taken titles, and the row's title against other classificators. The
 * add methods append a field of either class under a generated name that is not in use.
 */
using Brivitro.App.Classification.UserControls.Classes;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Classification.Forms
{
    public class ClassificatorEditController
    {
        private readonly IEnumerable<ClassificatorModel> classificatorModels;
        private readonly IEnumerable<string> takenCustomFieldsTitles;
        private readonly ClassificatorModelRow classificatorModelRow;
        private readonly List<CustomFieldClassRow> customFieldsClasses;

        public List<CustomFieldClassRow> CustomFieldsClasses => customFieldsClasses;

        public ClassificatorEditController(ClassificatorModelRow classificatorModelRow)
        {
            this.classificatorModelRow = classificatorModelRow;
            classificatorModels = StaticData.UnitOfWork.Classificator.GetClassificators();

            customFieldsClasses = StaticData.UnitOfWork.CustomField.GetCustomFieldClasses()
                .Where(x => new [] {"DOMAIN", "CLASSIFICATION"}.Contains(x.Code))
                .Select(x => new CustomFieldClassRow(x)).ToList();
            var customFieldsTitles = StaticData.UnitOfWork.Classificator.GetFieldsTitlesForClassification();

            // The row's own field titles are removed so they don't count as taken. A null row or
            // null Fields leaves the full list. Except is lazy, so it is re-evaluated each time it
            // is enumerated.
            takenCustomFieldsTitles = customFieldsTitles.Except(classificatorModelRow?.Fields?.Select(x => x.Title) ?? Enumerable.Empty<string>());
        }

        public bool ValidateCustomFieldTitle(string newCustomFieldTitle) => !takenCustomFieldsTitles.Any(x => x == newCustomFieldTitle);

        /// <summary>
        /// Another classificator with a different Id and the same title makes this false; the row's
        /// own stored record is skipped by the Id check.
        /// </summary>
        public bool ValidateClassificatorTitle() => !classificatorModels.Where(x => x.Id != classificatorModelRow.Id && x.Title == classificatorModelRow.Title).Any();

        /// <summary>
        /// If no loaded class has this code, the new field gets a null class Id.
        /// </summary>
        public ClassificatorCustomFieldRow AddNewFieldWithClassificationClass() => classificatorModelRow.AddNewField(customFieldsClasses.FirstOrDefault(x => x.Code == "CLASSIFICATION")?.CustomFieldClassId, GetNewFieldName());

        public ClassificatorCustomFieldRow AddNewFieldWithDomainClass() => classificatorModelRow.AddNewField(customFieldsClasses.FirstOrDefault(x => x.Code == "DOMAIN")?.CustomFieldClassId, GetNewFieldName());

        private string GetNewFieldName()
        {
            var newFieldTitle = "New Field";
            var suffix = 1;
            // For example, if "New Field" and "New Field (1)" are taken, the result is "New Field
            // (2)". Fields marked Delete don't block a name.
            while(takenCustomFieldsTitles.Where(x => x == newFieldTitle).Any()
                || classificatorModelRow.Fields.Any(x => x.RowState != Model.Enums.ManagingRowsEnum.ManagingRows.Delete && x.Title == newFieldTitle))
            {
                newFieldTitle = $"New Field ({suffix++})";
            }

            return newFieldTitle;
        }
    }
}
