/*
 * Contract for any model that exposes a list of custom fields.
 */
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Aggregates
{
    public interface ICustomFieldsContainer
    {
        IList<ICustomField> CustomFields { get; }
    }
}
