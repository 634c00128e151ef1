using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Documentation (one documented database or source) that the objects belong to.
    /// </summary>
    public interface IDocumentation : IModel, ICloneable, ICustomFieldsContainer
    {
        string Name { get; }
        string Title { get; }
        /// <summary>
        /// Database type of the documented source; null when unknown.
        /// </summary>
        SharedDatabaseTypeEnum.DatabaseType? Type { get; }
        /// <summary>
        /// Whether names of the documentation's objects are shown with their schema.
        /// </summary>
        bool ShowSchemaEffective { get; }
    }
}
