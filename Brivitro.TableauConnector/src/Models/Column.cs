/*
 * Holds one column's identity, name, type, position and parent links as settable properties, with
 * no logic or validation; IsNullable may be null.
 */
namespace Brivitro.TableauConnector.Models
{
    public class Column
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string RemoteType { get; set; }
        public bool? IsNullable { get; set; }
        public int Position { get; set; }
        public int Level { get; set; }
        public string ParentId { get; set; }
        public string TableId { get; set; }
    }
}
