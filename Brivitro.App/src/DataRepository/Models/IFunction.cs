/*
 * Function model: a base object with custom fields and linked terms, domains and areas, plus
 * parameters and dependencies.
 */
using Brivitro.App.DataRepository.Models.Aggregates;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IFunction : IBaseObject, ICustomFieldsContainer, IHasLinkedTerms, IHasLinkedDomains, IHasLinkedAreas
    {
        IList<IParameter> Parameters { get; }
        IDependencies Dependencies { get; }
    }
}
