/*
 * Pairs a referencing node and column with the node and column they point to.
 */
namespace Brivitro.DBTConnector.Models;

public class Relationship
{
    public Node PKNode { get; set; }
    public Node FKNode { get; set; }
    public string PKColumnName { get; set; }
    public string FKColumnName { get; set; }
}
