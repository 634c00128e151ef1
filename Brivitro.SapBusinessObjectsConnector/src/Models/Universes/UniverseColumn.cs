using Brivitro.SapBusinessObjectsConnector.Models.Helpers;

namespace Brivitro.SapBusinessObjectsConnector.Models.Universes;

/// <summary>
/// One folder or business object of a universe outline, flattened with its place in the tree. The
/// table external id is "UNI" + universe id.
/// </summary>
public class UniverseColumn
{
    public string ExternalId { get; }
    public string TableExternalId { get; }
    public string Name { get; }
    public string Path { get; }
    public int Level { get; }
    public int Position { get; }
    public string Type { get; }
    public string DataType { get; }
    public string Description { get; }
    public string ParentExternalId { get; }

    /// <summary>
    /// A folder keeps its own id when the outline gives one; otherwise its id is hashed from the
    /// universe, its path and its name.
    /// </summary>
    public UniverseColumn(string universeId, UniverseFolder folder, string path, int level, int position, string? parentId)
        : this(universeId, folder.Id ?? HashHelper.ComputeSHA256Hash(universeId + "." + path + "." + folder.Name),
              folder.Name, "Folder", null, folder.Description, path, level, position, parentId)
    {
    }

    public UniverseColumn(string universeId, UniverseItem item, string path, int level, int position, string? parentId)
        : this(universeId, item.Id ?? HashHelper.ComputeSHA256Hash(universeId + "." + path + "." + item.Name),
              item.Name, item.Type, item.DataType, item.Description, path, level, position, parentId)
    {
    }

    private UniverseColumn(string universeId, string externalId, string name, string type, string dataType,
        string description, string path, int level, int position, string? parentId)
    {
        ExternalId = externalId;
        TableExternalId = "UNI" + universeId;
        Name = name;
        Type = type;
        DataType = dataType;
        Description = description;
        Path = path;
        Level = level;
        Position = position;
        ParentExternalId = parentId ?? string.Empty;
    }
}
