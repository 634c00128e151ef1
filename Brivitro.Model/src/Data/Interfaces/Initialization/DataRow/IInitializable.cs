namespace Brivitro.Model.Data.Interfaces.Initialization.DataRow
{
    /// <summary>
    /// Implemented by model objects that fill their fields from one row already loaded into a
    /// DataTable.
    /// </summary>
    public interface IInitializable
    {
        void Initialize(System.Data.DataRow dataRow);
    }
}
