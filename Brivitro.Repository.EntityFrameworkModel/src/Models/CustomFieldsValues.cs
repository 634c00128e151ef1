namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class CustomFieldsValues
    {
        /// <summary>
        /// Just a primary key.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// One value of one custom field on one object; ObjectType and ObjectId together name the
        /// object, with no foreign key to it.
        /// </summary>
        public int CustomFieldId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// ID of object defined in ObjectType field. If ObjectType = "TABLE" then ObjectId = Table.TableId.
        /// </summary>
        public int ObjectId { get; set; }
        /// <summary>
        /// Values of every field type are stored as text.
        /// </summary>
        public string Value { get; set; }

        public virtual CustomFields CustomField { get; set; }
    }
}
