using Brivitro.App.DataRepository.Models;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// The objects an object uses and the objects that use it.
    /// </summary>
    internal class Dependencies : IDependencies
    {
        public IEnumerable<IDependency> Uses { get; }
        public IEnumerable<IDependency> UsedBy { get; }

        public Dependencies(IEnumerable<IDependency> uses, IEnumerable<IDependency> usedBy)
        {
            Uses = uses;
            UsedBy = usedBy;
        }
    }
}
