/*
 * Flat record of a classificator as read from the database: its id, titles and three description
 * forms, then five fixed groups of custom field settings, filled through DbDataReaderInitializer.
 * Each group N carries the field's id, name, definition, two profiling-disabled settings held as
 * strings, a class id and a field name. The ids are nullable, so an unused slot can be held.
 * Unlike IClassificatorModel, it offers no lookup by field number, so callers read the numbered
 * properties directly.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificatorDbDataModel : IInitializable
    {
        public int? ClassificatorId { get; set; }
        public string Title { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        /// <summary>
        /// Slot 1 of five. Slots 2 to 5 repeat these seven properties with the same suffixes, so a
        /// change to one slot's shape must be made in all five.
        /// </summary>
        public int? CustomField_1_Id { get; set; }
        public string CustomField_1_Name { get; set; }
        public string CustomField_1_Definition { get; set; }
        /// <summary>
        /// The profiling-disabled settings are strings rather than bools, so they hold whatever
        /// text the column holds and must be compared as text.
        /// </summary>
        public string CustomField_1_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_1_Profiling_Values_Disabled { get; set; }
        public int? CustomField_1_ClassId { get; set; }
        public string CustomField_1_FieldName { get; set; }
        public int? CustomField_2_Id { get; set; }
        public string CustomField_2_Name { get; set; }
        public string CustomField_2_Definition { get; set; }
        public string CustomField_2_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_2_Profiling_Values_Disabled { get; set; }
        public int? CustomField_2_ClassId { get; set; }
        public string CustomField_2_FieldName { get; set; }
        public int? CustomField_3_Id { get; set; }
        public string CustomField_3_Name { get; set; }
        public string CustomField_3_Definition { get; set; }
        public string CustomField_3_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_3_Profiling_Values_Disabled { get; set; }
        public int? CustomField_3_ClassId { get; set; }
        public string CustomField_3_FieldName { get; set; }
        public int? CustomField_4_Id { get; set; }
        public string CustomField_4_Name { get; set; }
        public string CustomField_4_Definition { get; set; }
        public string CustomField_4_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_4_Profiling_Values_Disabled { get; set; }
        public int? CustomField_4_ClassId { get; set; }
        public string CustomField_4_FieldName { get; set; }
        public int? CustomField_5_Id { get; set; }
        public string CustomField_5_Name { get; set; }
        public string CustomField_5_Definition { get; set; }
        public string CustomField_5_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_5_Profiling_Values_Disabled { get; set; }
        public int? CustomField_5_ClassId { get; set; }
        public string CustomField_5_FieldName { get; set; }
        /// <summary>
        /// Delegates the whole fill to DbDataReaderInitializer, passing this object and the reader.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
