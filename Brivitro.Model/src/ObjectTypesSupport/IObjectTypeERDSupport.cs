namespace Brivitro.Model.ObjectTypesSupport
{
    /// <summary>
    /// Per-object-type flag for placing objects of the type on an ERD.
    /// </summary>
    public interface IObjectTypeERDSupport
    {
        bool CanBeAddedToERD { get; }
    }
}
