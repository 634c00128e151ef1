using Brivitro.Shared.Enums;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// Exists-flag order for one sync: ClearExistsFlag sets the flag to 0 for every object of the
/// database, then SetObjectExistFlag sets it to 1 for each imported object, so objects still at 0
/// were not imported in this run. CheckSynchronizationStatus does not compute the definition
/// checksum itself; the caller compares checksums and passes the result as a bool. dbmsModifyDate
/// and objectType may be null.
/// </summary>
public interface IObjectsOperations
{
	/// <summary>
	/// Sets ObjectExists flag for all database objects to 0 - meaning reset for synchronization
	/// </summary>
	/// <param name="databaseId">Database Id</param>
	/// <param name="modifiedBy">User performing synchronization</param>
	/// <returns>Number of rows updated</returns>
	int ClearExistsFlag(int databaseId, string modifiedBy);

	/// <summary>
	/// Updates objects that would appear as duplicate based on external ID only (have NULL as names)
	/// with external IDs in DBMS, with values from repository.
	/// </summary>
	/// <param name="name">Object name</param>
	/// <param name="schema">Object schema</param>
	/// <param name="externalId">Object external ID</param>
	/// <param name="databaseId">Database Id</param>
	/// <param name="objectType">Object type</param>
	/// <param name="modifiedBy">User performing synchronization</param>
	/// <returns>Number of rows updated</returns>
	int SetExternalIdForEmptyValues(string name, string schema, string externalId,
		int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string modifiedBy);


	/// <summary>
	/// Sets ObjectExists flag to 1 for objects which were imported from database
	/// </summary>
	/// <param name="name">Object name</param>
	/// <param name="schema">Object schema</param>
	/// <param name="externalId">Object external ID</param>
	/// <param name="databaseId">Database Id</param>
	/// <param name="objectType">Object type</param>
	/// <param name="modifiedBy">User performing synchronization</param>
	/// <returns>Number of rows updated</returns>
	int SetObjectExistFlag(string name, string schema, string externalId,
		int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string modifiedBy);

	/// <summary>
	/// This function checks what synchronization action should be performed (update/create/required definition update) 
	/// </summary>
	string CheckSynchronizationStatus(string name, string schema, string externalId,
		int databaseId, System.DateTime? dbmsModifyDate, SharedObjectTypeEnum.ObjectType? objectType, bool isObjectDefinitionCheckSumTheSame);


	/// <summary>
	/// Checks if object is ignored by comparing name, external ID, dbms type and database ID with values from ignored_objects row
	/// </summary>
	/// <param name="name">Object name</param>
	/// <param name="schema">Object schema</param>
	/// <param name="externalId">Object external ID</param>
	/// <param name="databaseId">Database Id</param>
	/// <param name="objectType">Object type</param>
	/// <returns>True if object name and type are defined as ignored in the repository.</returns>
	bool CheckIfObjectIgnored(string name, string schema, string externalId, int databaseId, SharedObjectTypeEnum.ObjectType? objectType);
}
