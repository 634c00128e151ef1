/*
 * Source object kinds; an unassigned field defaults to TABLE, the zero value, not UNKNOWN.
 */
namespace Brivitro.App.Data.Snowflake.Models;

public enum SourceObjectTypes
{
	TABLE,
	VIEW,
	DIRECTORY_TABLE,
	EXTERNAL_TABLE,
	UNKNOWN,
}
