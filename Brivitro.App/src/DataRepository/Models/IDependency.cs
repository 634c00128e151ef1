namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// One dependency of an object, in either direction (see IDependencies).
    /// </summary>
    public interface IDependency : IModel
    {
    }
}
