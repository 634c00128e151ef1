/*
 * Describes one table of a loaded app: its app id and name, external id, description, the source
 * it was loaded from, the engine's column data, and the app's stream. The object-synchronization
 * model names the table "App.Table" and links it to SourceId.
 */
using Qlik.Engine;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppTableItem
{
    public string ApplicationID { get; set; }
    public string ApplicationName { get; set; }
    public string ExternalId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string SourceName { get; set; }
    public string SourceId { get; set; }
    public IEnumerable<FieldInTableData> Columns { get; set; }
    public string AssociationColumn { get; set; }
    public Stream Stream { get; set; }
    public AppTableItem()
    {
    }
}
