namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    /// <summary>
    /// Marks a row of one of the interface (import_*) tables, which users fill by pasting data
    /// before it is imported into the repository.
    /// </summary>
    public interface IInterfaceTablesTable
    {
    }
}
