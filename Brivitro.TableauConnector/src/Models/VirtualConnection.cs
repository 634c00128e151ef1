namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A virtual connection: a shared set of tables with the databases they are read from.
    /// </summary>
    public class VirtualConnection : ObjectWithLuid
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public UpstreamDatabasesConnection UpstreamDatabasesConnection { get; set; }
    }
}
