/*
 * Carries one area's data for commands: its ids, an optional parent area, text and plain
 * descriptions, Erd display settings and workflow status, plus the inherited update id and custom
 * fields.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class Area : BaseWithCustomFields
{
    public int Id { get; set; }
    public int DomainId { get; set; }
    public int? ParentAreaId { get; set; }
    public string Title { get; set; }
    public string Type { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public string ErdLinkStyle { get; set; }
    public bool ErdShowTypes { get; set; }
    public bool ErdShowNullable { get; set; }
    public int WorkflowStatusId { get; set; }
}
