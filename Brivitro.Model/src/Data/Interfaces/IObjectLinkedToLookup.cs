namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object (column or term) linked to a lookup, shown together in the lookup's linked-objects grid.
    /// </summary>
    public interface IObjectLinkedToLookup
    {
    }
}
