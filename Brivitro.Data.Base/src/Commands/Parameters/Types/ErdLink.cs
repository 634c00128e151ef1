/*
 * Display settings for one relation drawn on an area: label, join condition, hidden flag and link
 * style. LinkId is optional.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ErdLink
{
    public int? LinkId { get; set; }
    public int AreaId { get; set; }
    public int RelationId { get; set; }
    public bool ShowLabel { get; set; }
    public bool ShowJoinCondition { get; set; }
    public bool Hidden { get; set; }
    public string LinkStyle { get; set; }
}
