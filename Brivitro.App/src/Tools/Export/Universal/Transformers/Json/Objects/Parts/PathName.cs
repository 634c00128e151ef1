namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;

/// <summary>
/// A column named by its path: Name is the label shown in the export, FullName the path-qualified
/// name and Id the column identifier.
/// </summary>
public class PathName
{
    public string Path { get; }
    public string Name { get; }
    public string FullName { get; }
    public int Id { get; }

    public PathName(string path, string name, string fullName, int id)
    {
        Path = path;
        Name = name;
        FullName = fullName;
        Id = id;
    }
}
