/*
 * Lookup model: a base object with custom fields and linked terms, domains and areas, plus its
 * list of values and the objects linked to it.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Interfaces;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface ILookup : IBaseObject, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        IList<ILookupValue> Values { get; }
        IList<IObjectLinkedToLookup> LinkedColumns { get; }
    }
}
