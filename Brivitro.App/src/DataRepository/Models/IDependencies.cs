/*
 * Pairs the dependencies an object uses with the dependencies that use it.
 */
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Models
{
    public interface IDependencies
    {
        IEnumerable<IDependency> Uses { get; }
        IEnumerable<IDependency> UsedBy { get; }
    }
}
