/*
 * One object-type entry under an import schema. It holds a filter type, a selection flag that
 * defaults to false, an optional count and a Guid Id that is new for each instance.
 */
using System;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Models.Synchronization
{
    public class ImportSchemaType
    {
        public Guid Id { get; } = Guid.NewGuid();
        public FilterObjectTypeEnum.FilterObjectType? FilterObjectType { get; set; }
        public bool IsSelected { get; set; }
        public int? Count { get; set; }

        public ImportSchemaType(FilterObjectTypeEnum.FilterObjectType filterObjectType, bool isSelected = false)
        {
            FilterObjectType = filterObjectType;
            IsSelected = isSelected;
        }
    }
}
