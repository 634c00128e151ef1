/*
 * Contract for models that expose the list of domains linked to them.
 */
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Aggregates
{
    public interface IHasLinkedDomains
    {
        IList<IDomain> LinkedDomains { get; }
    }
}
