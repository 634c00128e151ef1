/*
 * Contract for models that expose the list of terms linked to them.
 */
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Aggregates
{
    public interface IHasLinkedTerms
    {
        IList<ITerm> LinkedTerms { get; }
    }
}
