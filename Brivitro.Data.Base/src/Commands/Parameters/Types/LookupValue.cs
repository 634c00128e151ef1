/*
 * Carries lookup values in two shapes: LookupValue, an editable value with custom fields that
 * keeps its text from before editing so changes can be detected, and LookupValueFromDatabase, a
 * value read from a column together with a count.
 */
using Brivitro.Data.Base.Commands.Parameters.Types.Interfaces;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class LookupValue : BaseWithCustomFields, ILookupValue
    {
        public int Id { get; set; }
        public int LookupId { get; set; }
        public string ValueBeforeEdit { get; set; }
        public string Value { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string MapTo { get; set; }
        public char ValueStatus { get; set; }
        public int Sort { get; set; }
        public DateTime CreationDate { get; set; }
        public string ObjectType { get { return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LookupValue); } }
        /// <summary>
        /// Compares ignoring case, so editing "abc" to "ABC" counts as unchanged; Value must be
        /// non-null, or the Equals call throws.
        /// </summary>
        public bool IsValueChanged { get { return !Value.Equals(ValueBeforeEdit, StringComparison.OrdinalIgnoreCase); } }

        public LookupValue()
        {

        }

        /// <summary>
        /// Copies the identity, value, text and status fields from the interface; Sort and
        /// CreationDate keep their defaults.
        /// </summary>
        public LookupValue(ILookupValue lookupValue) 
        {
            Id = lookupValue.Id;
            LookupId = lookupValue.LookupId;
            Value = lookupValue.Value;
            ValueBeforeEdit = lookupValue.ValueBeforeEdit;
            Title = lookupValue.Title;
            Description = lookupValue.Description;
            MapTo = lookupValue.MapTo;
            ValueStatus = lookupValue.ValueStatus;
        }
    }

    public class LookupValueFromDatabase
    {
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public int? ValueId { get; set; }
        public int ColumnId { get; }
        public string Value { get; set; }
        /// <summary>
        /// ColumnId and ValueCounter are get-only and can be set only through the constructor.
        /// </summary>
        public long ValueCounter { get; }
        public char ValueStatus { get; set; }

        public LookupValueFromDatabase(string value, char status, int columnId, long count)
        {
            Value = value;
            ValueStatus = status;
            ColumnId = columnId;
            ValueCounter = count;
        }
    }
}
