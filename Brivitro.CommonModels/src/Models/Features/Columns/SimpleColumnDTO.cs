/*
 * Describes a table column with settable properties. The two boolean flags default to false when
 * they are not assigned.
 */
namespace Brivitro.CommonModels.Models.Features.Columns;

public class SimpleColumnDTO
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string DataType { get; set; }
    public string SubType { get; set; }
    public string Source { get; set; }
    public string Status { get; set; }
    public bool IsIdentity { get; set; }
    public bool IsNullable { get; set; }
}

/// <summary>
/// Adds path, default, description and display name to the base column. Only these added properties
/// are init-only.
/// </summary>
public class ExtendedSimpleColumnDTO : SimpleColumnDTO
{
    public string Path { get; init; }
    public string ComputedDefault { get; init; }
    public string Description { get; init; }
    public string DisplayName { get; init; }
}
