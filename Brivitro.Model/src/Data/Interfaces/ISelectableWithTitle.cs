namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An item of a checked list: its title and whether it is checked.
    /// </summary>
    public interface ISelectableWithTitle
    {
        bool IsSelected { get; set; }
        string Title { get; set; }
    }
}
