/*
 * Contract for models that expose the list of areas linked to them.
 */
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models.Aggregates
{
    public interface IHasLinkedAreas
    {
        IList<IArea> LinkedAreas { get; }
    }
}
