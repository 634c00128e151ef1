namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A row the user can tick in a list.
    /// </summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
