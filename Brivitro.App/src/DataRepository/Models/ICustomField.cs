/*
 * Cloneable name and value pair describing one custom field, with an optional type.
 */
using System;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Models
{
    public interface ICustomField : IModel, ICloneable
    {
        string Name { get; }
        string Value { get; }
        /// <summary>
        /// Nullable, so consumers must allow for a field with no type set.
        /// </summary>
        CustomFieldTypeEnum.CustomFieldType? Type { get; }
    }
}
