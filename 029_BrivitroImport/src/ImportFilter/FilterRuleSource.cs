namespace Brivitro.Import.ImportFilter;

/// <summary>
/// Origin of a filter rule: entered by the user or taken from the schema tree.
/// </summary>
public enum FilterRuleSource
{
	User,
	SchemaTree
}
