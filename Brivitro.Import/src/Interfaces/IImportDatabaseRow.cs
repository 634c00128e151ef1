/*
 * Describes a source to import from: connection details such as host, port, credentials, SSL and
 * authentication type, the schema selection and filter rules, generic Param1 to Param10 slots, and
 * the object and linked source rows gathered during import. Besides settable properties it exposes
 * read-only derived values, such as the schema list and multiple-schema flag for query conditions,
 * and methods that return filter types or list the databases reachable on the connection, passing
 * problems to the supplied exception handler.
 */
using Brivitro.Import.Enums;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SSL;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Brivitro.Import.Interfaces;

public interface IImportDatabaseRow
{
	string Name { get; set; }
	int? Id { get; }
	/// <summary>
	/// Id is nullable while IdValue is a plain int, so code that needs a non-null integer reads
	/// IdValue; how a missing Id maps to it is left to the implementation.
	/// </summary>
	int IdValue { get; }
	string Host { get; set; }
	int? Port { get; set; }
	List<string> Schemas { get; set; }
	FilterRulesCollection Filter { get; set; }
	SharedDatabaseTypeEnum.DatabaseType? Type { get; set; }
	string ServiceName { get; set; }
	string SchemasListForCondition { get; }
	string HasMultipleSchemasForCondition { get; }
	string Param1 { get; set; }
	string Param2 { get; set; }
	string Param3 { get; set; }
	string Param4 { get; set; }
	string Param5 { get; set; }
	string Param6 { get; set; }
	string Param7 { get; set; }
	string Param8 { get; set; }
	string Param9 { get; set; }
	string Param10 { get; set; }
	/// <summary>
	/// Connection and Tag are typed as object, so callers must cast them to whatever concrete type
	/// the implementation stores.
	/// </summary>
	object Connection { get; set; }
	ObservableCollection<ObjectRow> TableRows { get; }
	ObservableCollection<LinkedSourceRow> LinkedSourceRows { get; set; }
	string Perspective { get; set; }
	bool SynchronizeParameters { get; }
	object Tag { get; set; }
	public bool AppendOnlyImport { get; set; }
	DatabaseVersionUpdate DatabaseVersionUpdate { get; }
	string DefaultSchema { get; set; }
	/// <summary>
	/// Takes a caller-supplied string-to-string escaping function, so each query dialect can shape
	/// the schema list it puts into a condition.
	/// </summary>
	string GetSchemasListForCondition(System.Func<string, string> escapingFunction);
	FilterObjectTypeEnum.FilterObjectType[] GetFilterTypes();
	FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterTypes();
	List<string> GetDatabases(IImportExceptionHandler exceptionHandler);
	string User { get; set; }
	string Password { get; set; }
	string PasswordEncrypted { get; set; }
	bool? HasMultipleSchemas { get; set; }
	string Title { get; set; }
	string CustomConnectorFilePath { get; set; }
	int? CustomConnectorId { get; set; }
	string DbmsVersion { get; set; }
	bool IsConnectorMigration { get; set; }
	bool IsOnlyForLocalStructuresImport { get; set; }
	string OracleSid { get; set; }
	InstanceIdentifierEnum.InstanceIdentifier InstanceIdentifier { get; set; }
	bool IsCurrentDocumentation(string name);
	bool SynchronizeColumnsComputedFormula { get; }
	List<string> Names { get; }
	bool? ParseSQL { get; set; }
	AuthenticationTypeEnum SelectedAuthenticationType { get; set; }
	bool WindowsAutentication { get; set; }
	string SSLType { get; set; }
	GeneralConnectionTypeEnum.GeneralConnectionType GeneralConnectionType { get; set; }
	SSLSettings SSLSettings { get; set; }
	bool? UseDifferentSchema { get; set; }
	string ConnectionRole { get; set; }
	string UserProvidedConnectionString { get; set; }
	bool MongoDBIsSrv { get; set; }
	string MongoDBAuthenticationDatabase { get; set; }
	string MongoDBReplicaSet { get; set; }
	string MultiHost { get; set; }
}
