/*
 * Holds the identity and descriptive fields that documentation rows share, plus the custom field
 * container exposed through ISupportsCustomFields; each derived row supplies its own Name.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize
{
    public abstract class DatabaseRowBase : ISupportsCustomFields
    {
        public abstract string Name { get; set; }
        public int? Id { get; set; }
        public string Title { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectTypeValue { get; set; } = SharedObjectTypeEnum.ObjectType.Database;
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public CustomFieldContainer CustomFields { get; set; }

        /// <summary>
        /// Gives -1 in place of an unset Id, so callers get a plain int.
        /// </summary>
        public int IdValue => Id.GetValueOrDefault(-1);
        public virtual string ObjectId => Id.ToString();
    }
}
