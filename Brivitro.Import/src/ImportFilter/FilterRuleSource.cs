namespace Brivitro.Import.ImportFilter;

/// <summary>
/// Origin of a filter rule: entered by the user, taken from the schema tree or the schema
/// selection, or taken from the import filters stored with the source.
/// </summary>
public enum FilterRuleSource
{
	User,
	SchemaTree,
	Schema,
	DatabaseImportFilters
}
