namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A table published through a virtual connection, linked to that connection.
    /// </summary>
    public class VirtualConnectionTable : Table
    {
        public VirtualConnection VirtualConnection { get; set; }
    }
}
