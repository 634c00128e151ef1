/*
 * Cloneable key model with a name, description, source and custom fields; IsPk marks whether it is
 * a primary key.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IKey : IModel, ICloneable, ICustomFieldsContainer
    {
        string Name { get; }
        string Description { get; }
        bool IsPk { get; }
        UserTypeEnum.UserType Source { get; }
        /// <summary>
        /// Columns are given as PathName parts taken from the JSON export object types, not as
        /// column models.
        /// </summary>
        IEnumerable<Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts.PathName> Columns { get; }
    }
}
