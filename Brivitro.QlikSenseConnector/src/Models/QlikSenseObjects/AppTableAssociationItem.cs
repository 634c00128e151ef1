/*
 * Describes a link between two tables of one app through a column on each side.
 * RelationSynchronizationForQlikSenseObject reads the Pk side as the referenced table and the Fk
 * side as the referencing table.
 */
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppTableAssociationItem
{
    public string ApplicationID { get; set; }
    public string AssociationName { get; set; }
    public string PkTable { get; set; }
    public string PkTableColumn { get; set; }
    public string FkTable { get; set; }
    public string FkTableColumn { get; set; }
}
