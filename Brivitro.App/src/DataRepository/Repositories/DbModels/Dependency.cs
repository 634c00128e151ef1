using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// An object another object uses or is used by, by its id.
    /// </summary>
    internal class Dependency : IDependency
    {
        public int Id { get; private set; }

        public Dependency(int id)
        {
            Id = id;
        }

        public object Clone() => MemberwiseClone();
    }
}
