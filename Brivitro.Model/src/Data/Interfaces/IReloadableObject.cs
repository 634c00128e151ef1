namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A cached menu object that takes over the values of a freshly read copy, so references to it stay valid.
    /// </summary>
    public interface IReloadableObject
    {
        void Reload(IBaseMenuObject reloadedObject);
    }
}
