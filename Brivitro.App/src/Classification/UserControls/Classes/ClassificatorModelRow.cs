using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Classification.UserControls.Classes
{
    /// <summary>
    /// A classificator as the classificator editor edits it: its fields (at most
    /// <see cref="MaxFieldsCount"/>) and rules, each with its edit state.
    /// </summary>
    public class ClassificatorModelRow : ClassificatorModel
    {
        /// <summary>
        /// A classificator has custom fields numbered 1 to 5.
        /// </summary>
        public const int MaxFieldsCount = 5;

        /// <summary>
        /// ChangedManagingRow for a new classificator, EditedManagingRow for a stored one that was
        /// changed.
        /// </summary>
        public ManagingRowsEnum.ManagingRows RowState { get; set; } = ManagingRowsEnum.ManagingRows.Unchanged;

        /// <summary>
        /// The classificator's id; 0 for one not saved yet.
        /// </summary>
        public new int Id
        {
            get => base.Id ?? 0;
            set => base.Id = value;
        }

        public List<ClassificationRuleRow> Rules { get; set; } = new List<ClassificationRuleRow>();

        /// <summary>
        /// The classificator's fields as editor rows.
        /// </summary>
        public new List<ClassificatorCustomFieldRow> Fields => base.Fields.OfType<ClassificatorCustomFieldRow>().ToList();

        /// <summary>
        /// The fields not marked to be taken away.
        /// </summary>
        public override IEnumerable<ClassificatorCustomField> UsedFields => Fields.Where(x => !x.IsDeleted);

        /// <summary>
        /// Adds a new field with the first number no field has (a field marked to be taken away
        /// keeps its number until saved) and the custom field class given; null when all numbers
        /// are taken.
        /// </summary>
        public ClassificatorCustomFieldRow AddNewField(int? customFieldClassId, string title)
        {
            var takenNumbers = base.Fields.Select(x => x.Number).ToHashSet();
            int number = Enumerable.Range(1, MaxFieldsCount).FirstOrDefault(x => !takenNumbers.Contains(x));
            if (number == 0)
            {
                return null;
            }
            var field = new ClassificatorCustomFieldRow
            {
                Number = number,
                Title = title,
                CustomFieldClassId = customFieldClassId,
                CustomFieldClassCode = customFieldClassId == null
                    ? null
                    : StaticData.UnitOfWork.CustomField.GetCustomFieldClasses().FirstOrDefault(x => x.CustomFieldClassId == customFieldClassId)?.Code,
                ValueFieldName = $"custom_field_{number}_value",
                RowState = ManagingRowsEnum.ManagingRows.ChangedManagingRow
            };
            base.Fields.Add(field);
            return field;
        }
    }
}
