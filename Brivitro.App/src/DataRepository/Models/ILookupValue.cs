/*
 * Cloneable single lookup entry with a name, title, description, value, a MapTo string and custom
 * fields.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using System;

namespace Brivitro.App.DataRepository.Models
{
    public interface ILookupValue : IModel, ICloneable, ICustomFieldsContainer
    {
        string Name { get; }
        string Title { get; }
        string Description { get; }
        string Value { get; }
        string MapTo { get; }
    }
}
