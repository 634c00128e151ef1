/*
 * Two filter rule kinds, Include valued 0 and Exclude valued 1.
 */
namespace Brivitro.Import.ImportFilter;

public enum FilterRuleType
{
	Include,
	Exclude
}
