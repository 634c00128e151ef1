/*
 * Holds one trigger with its name, description and definition. It also holds nullable flags for
 * its timing (before, after, instead of), its events (insert, update, delete) and its disabled
 * state, plus custom fields from its base.
 */
namespace Brivitro.Model.Data.Tables.Triggers
{
    public class TriggerObject : Brivitro.Model.Data.Common.CustomFields.CustomFieldsData, Brivitro.Model.Data.Common.Interfaces.IDescription
    {
        public string WhenRun { get; set; }
        public int TriggerId { get; set; }
        /// <summary>
        /// TableId is nullable, so a trigger object can exist without a table id.
        /// </summary>
        public int? TableId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool? Isbefore { get; set; }
        public bool? Isafter { get; set; }
        public bool? Isinsteadof { get; set; }
        public bool? Isinsert { get; set; }
        public bool? Isupdate { get; set; }
        public bool? Isdelete { get; set; }
        public bool? Disabled { get; set; }
        public string Type { get; set; }
        public string Definition { get; set; }
    }
}
