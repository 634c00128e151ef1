/*
 * Read-only view of one filter row: rule type, origin, object type, schema and value filter
 * strings.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Import.ImportFilter;

public interface IFilterRowControl
{
	FilterRuleType RuleType { get; }
	FilterRuleSource RuleSource { get; }
	FilterObjectTypeEnum.FilterObjectType ObjectType { get; }
	string SchemaFilter { get; }
	string ValueFilter { get; }
}
