/*
 * Two restriction modes, In and NotIn, valued 0 and 1 by order.
 */
namespace Brivitro.Import.Enums
{
    public enum RestrictionType
    {
		In,
		NotIn
	}
}
