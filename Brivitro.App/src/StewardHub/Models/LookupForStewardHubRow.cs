/*
 * Turns a loaded LookupForStewardHub record into a grid row by copying its fields into this
 * subclass and adding icons taken from its object and documentation nodes. GetNodeByFieldName lets
 * the grid find which node a clicked column should open, and the explicit interface members expose
 * the base properties to navigation code.
 */
using System.Drawing;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Resources;

namespace Brivitro.App.StewardHub.Models;

public class LookupForStewardHubRow : LookupForStewardHub, IStewardHubNavigationObject
{
    public Image ObjectImage => IconsSupport.GetObjectImageByNodeData(ObjectNode.NodeData);
    public Image DocumentationImage => IconsSupport.GetObjectImageByNodeData(DocumentationNode.NodeData);

    /// <summary>
    /// Copies field by field; a property added to LookupForStewardHub keeps its default here until
    /// it is copied too.
    /// </summary>
    public LookupForStewardHubRow(LookupForStewardHub lookupForStewardHub)
    {
        this.Completed = lookupForStewardHub.Completed;
        this.Counter = lookupForStewardHub.Counter;
        this.Name = lookupForStewardHub.Name;
        this.Title = lookupForStewardHub.Title;
        this.Id = lookupForStewardHub.Id;
        this.DatabaseId = lookupForStewardHub.DatabaseId;
        this.DatabaseType = lookupForStewardHub.DatabaseType;
        this.DatabaseClass = lookupForStewardHub.DatabaseClass;
        this.DatabaseTitle = lookupForStewardHub.DatabaseTitle;
        this.DatabaseName = lookupForStewardHub.DatabaseName;
        this.Host = lookupForStewardHub.Host;
        this.DatabaseMultipleSchemas = lookupForStewardHub.DatabaseMultipleSchemas;
        this.DatabaseDatabaseShowSchema = lookupForStewardHub.DatabaseDatabaseShowSchema;
        this.DatabaseShowSchemaOverride = lookupForStewardHub.DatabaseShowSchemaOverride;
    }

    /// <summary>
    /// Only the Name and DatabaseTitle columns map to a node; any other field name gives null, so
    /// callers must handle a column with no link.
    /// </summary>
    public NodeForHyperLinkEdit GetNodeByFieldName(string fieldName)
    {
        return fieldName switch
        {
            nameof(Name) => ObjectNode,
            nameof(DatabaseTitle) => DocumentationNode,
            _ => null,
        };
    }

    /// <summary>
    /// Explicit implementations route to the inherited properties, so writes through the interface
    /// change the same values the grid shows.
    /// </summary>
    bool IStewardHubNavigationObject.Completed { get => Completed; set => Completed = value; }
    string IStewardHubNavigationObject.Name { get => Name; set => Name = value; }
    int IStewardHubNavigationObject.Counter { get => Counter; set => Counter = value; }
}
