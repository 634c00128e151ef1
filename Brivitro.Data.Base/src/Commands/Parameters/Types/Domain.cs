/*
 * Carries one domain's data for commands: id, type, title, descriptions and workflow status, plus
 * inherited custom fields.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class Domain : BaseWithCustomFields
{
    public int Id { get; set; }
    public string Type { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    /// <summary>
    /// Has no setter and always returns the Domain type string from SharedObjectTypeEnum.
    /// </summary>
    public string ObjectType => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
    public int WorkflowStatusId { get; set; }
}
