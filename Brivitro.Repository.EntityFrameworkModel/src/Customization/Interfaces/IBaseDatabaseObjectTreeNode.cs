/*
 * Flat contract for a database object shown as a tree node: the owning database id, object type,
 * id, name, title and schema, plus status, source and subtype strings.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IBaseDatabaseObjectTreeNode
    {
        int DatabaseId { get; set; }
        string ObjectType { get; set; }
        string Status { get; set; }
        string Source { get; set; }
        string Subtype { get; set; }
        int Id { get; set; }
        string Name { get; set; }
        string Title { get; set; }
        string Schema { get; set; }
    }
}
