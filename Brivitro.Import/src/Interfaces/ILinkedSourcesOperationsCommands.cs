/*
 * Returns a string for updating a linked source from thirteen SqlParameter values covering IDs,
 * name, source, dialect, connection details, default schema, user and three description forms.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ILinkedSourcesOperationsCommands
{
	string UpdateLinkedSource(SqlParameter linkedSourceIdParam, SqlParameter nameParam, SqlParameter externalIdParam,
		SqlParameter databaseIdParam, SqlParameter sourceParam, SqlParameter sourceDatabaseIdParam,
		SqlParameter sqlDialectParam, SqlParameter connectionDetailsParam, SqlParameter defaultSchemaParam,
		SqlParameter userParam, SqlParameter descriptionParam, SqlParameter descriptionPlainParam, SqlParameter descriptionSearchParam);
}
