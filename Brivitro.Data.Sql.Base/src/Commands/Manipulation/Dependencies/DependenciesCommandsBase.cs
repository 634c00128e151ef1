/*
 * Stores dependency records between database objects and the user-written descriptions attached to
 * them, using commands obtained from CommandsBase. Each method that builds a command passes its
 * own MethodInfo and a transaction to GetCommand, adds named parameters, and executes the command.
 * Batch methods pass an array and a per-item delegate to RunTransactionally. InsertDependency and
 * InsertOrUpdateDependencyDescriptions wrap their own work in RunTransactionally, with an optional
 * caller transaction. Descriptions are upserted by first looking up an existing id, and deleting a
 * description runs the DeleteDependency command once no descriptions remain for that object pair.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Dependencies;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Dependencies;

/// <summary>
/// Generic over the connection type, which must be a DbConnection with a parameterless constructor,
/// so the same command logic can run against any provider that CommandsBase supports.
/// </summary>
public class DependenciesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDependenciesCommands
    where ConnectionType : DbConnection, new()
{
    /// <summary>
    /// Only forwards the configuration and the fixed "Manipulation.Dependencies" string to
    /// CommandsBase; this class keeps no state of its own.
    /// </summary>
    public DependenciesCommandsBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Manipulation.Dependencies")
    {
    }

    public void InsertDependencies(IEnumerable<Data.Base.Commands.Parameters.Types.Dependency> dependencies, DbTransaction transaction = null)
    {
        // ToArray reads the sequence once before any command runs; a null sequence throws from
        // LINQ. Each element goes to InsertDependency with the transaction that RunTransactionally
        // supplies, and the returned ids are discarded.
        RunTransactionally<Data.Base.Commands.Parameters.Types.Dependency>(
            (dependency, internalTransaction) => InsertDependency(dependency, internalTransaction),
            dependencies.ToArray(), transaction);
    }

    public int? InsertDependency(Data.Base.Commands.Parameters.Types.Dependency dependency, DbTransaction transaction = null)
    {
        // Flattens both object descriptors into the string overload; a null ReferencingObject or
        // ReferencedObject throws here, before any command is built.
        return InsertDependency(dependency.ReferencingObject.Server, dependency.ReferencingObject.Database,
            dependency.ReferencingObject.Schema, dependency.ReferencingObject.Name, dependency.ReferencingObject.Type,
            dependency.ReferencedObject.Server, dependency.ReferencedObject.Database, dependency.ReferencedObject.Schema,
            dependency.ReferencedObject.Name, dependency.ReferencedObject.Type,
            dependency.IsCallerDependant, dependency.IsAmbiguous, dependency.DependencyType, dependency.Status,
            dependency.Source, transaction);
    }

    public int? InsertDependency(string referencingServer, string referencingDatabase, string referencingSchema,
        string referencingName, string referencingType, string referencedServer, string referencedDatabase,
        string referencedSchema, string referencedName, string referencedType, bool isCallerDependent,
        bool isAmbiguous, string dependencyType, string status, string source, DbTransaction transaction = null)
    {
        // Captured outside the lambda because calling GetCurrentMethod inside it would report the
        // lambda rather than InsertDependency, and GetCommand would get the wrong method.
        var method = System.Reflection.MethodInfo.GetCurrentMethod();
        return RunTransactionally<int?>(
            (internalTransaction) =>
            {
                // The two booleans are sent as the strings "1" and "0". created_by and modified_by
                // both get the current user name, so a new row starts with the same creator and
                // modifier.
                GetCommand(method, internalTransaction)
                    .AddParameter("referencing_server", referencingServer)
                    .AddParameter("referencing_database", referencingDatabase)
                    .AddParameter("referencing_schema", referencingSchema)
                    .AddParameter("referencing_name", referencingName)
                    .AddParameter("referencing_type", referencingType)
                    .AddParameter("referenced_server", referencedServer)
                    .AddParameter("referenced_database", referencedDatabase)
                    .AddParameter("referenced_schema", referencedSchema)
                    .AddParameter("referenced_name", referencedName)
                    .AddParameter("referenced_type", referencedType)
                    .AddParameter("is_caller_dependent", isCallerDependent ? "1" : "0")
                    .AddParameter("is_ambiguous", isAmbiguous ? "1" : "0")
                    .AddParameter("dependency_type", dependencyType)
                    .AddParameter("status", status)
                    .AddParameter("source", source)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
                // Runs after the insert and on the same internal transaction, and its int? value
                // becomes InsertDependency's return value. It has to stay after
                // ExecuteNonQueryManaged.
                return GetIdentity(internalTransaction);
            }
            , transaction);
    }

    public void DeleteUserDependencies(IEnumerable<int> dependenciesIds, DbTransaction transaction = null)
    {

        // Each integer id is wrapped in an ObjectId, and DeleteUserDependency reads it back
        // through BaseId. An empty input gives an empty array.
        RunTransactionally(DeleteUserDependency, dependenciesIds.Select(x => new ObjectId(x)).ToArray(), transaction);
    }

    private void DeleteUserDependency(ObjectId dependencyId, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("dependency_id", dependencyId.BaseId)
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// The server, database, schema, name and type parameters select the object on the referenced
    /// side, while new_schema and new_name carry the replacement values. It runs one command on the
    /// caller's transaction as given, without RunTransactionally.
    /// </summary>
    public void UpdateUsesDependenciesNameAndSchema(
        string newSchema,
        string newName,
        string server,
        string database,
        string schema,
        string name, string type,
        DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
              .AddParameter("new_schema", newSchema)
              .AddParameter("new_name", newName)
              .AddParameter("@referenced_server", server)
              .AddParameter("@referenced_database", database)
              .AddParameter("@referenced_schema", schema)
              .AddParameter("@referenced_name", name)
              .AddParameter("@referenced_type", type)
              .AddParameter("modified_by", LoginStrategy.GetUserName())
              .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Mirrors UpdateUsesDependenciesNameAndSchema, but the five key values are bound to the
    /// referencing_* parameters, so it targets the rows where the object is the referencing side.
    /// </summary>
    public void UpdateUsedByDependenciesNameAndSchema(
        string newSchema,
        string newName,
        string server,
        string database,
        string schema,
        string name, string type,
        DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
              .AddParameter("new_schema", newSchema)
              .AddParameter("new_name", newName)
              .AddParameter("@referencing_server", server)
              .AddParameter("@referencing_database", database)
              .AddParameter("@referencing_schema", schema)
              .AddParameter("@referencing_name", name)
              .AddParameter("@referencing_type", type)
              .AddParameter("modified_by", LoginStrategy.GetUserName())
              .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Gets DependencyDescriptions id if specified dependency has a assigned description
    /// </summary>       
    public int? GetDependencyDescriptionsId(int documentationId,
        string referencingServer, string referencingDatabase, string referencingSchema, string referencingName,
        string referencedServer, string referencedDatabase, string referencedSchema, string referencedName,
        DbTransaction transaction)
    {
        // Get Dependency Descriptions id
        int? dependencyDescriptionsId = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("database_id", documentationId)
            .AddParameter("referencing_server", referencingServer)
            .AddParameter("referencing_database", referencingDatabase)
            .AddParameter("referencing_schema", referencingSchema)
            .AddParameter("referencing_name", referencingName)
            .AddParameter("referenced_server", referencedServer)
            .AddParameter("referenced_database", referencedDatabase)
            .AddParameter("referenced_schema", referencedSchema)
            .AddParameter("referenced_name", referencedName)
            .ExecuteScalarManaged<int?>();

        // A null here makes InsertOrUpdateDependencyDescriptions take the insert branch. Object
        // types are not among the lookup parameters, so only documentation id, server, database,
        // schema and name on each side are matched.
        return dependencyDescriptionsId;
    }

    public void InsertOrUpdateDependenciesDescriptions(DependencyDescriptions[] items, DbTransaction transaction = null)
    {
        // Each array element gets its own upsert, and the outer transaction is passed into the
        // nested RunTransactionally of every item.
        RunTransactionally(InsertOrUpdateDependencyDescriptions, items, transaction);
    }

    /// <summary>
    /// Inserts or updates if already exists the description of dependency
    /// </summary>        
    public void InsertOrUpdateDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
    {
        RunTransactionally((internalTransaction) =>
        {
            // The lookup runs only when the caller has not set Id, and its result is written back
            // into the caller's object. For example, if the lookup returns 7, item.Id becomes 7
            // and an update follows. If it returns null, the item is inserted and item.Id stays
            // null afterward.
            if (item.Id.HasValue == false)
                item.Id = GetDependencyDescriptionsId(item.DocumentationId,
                item.ReferencingObject.Server, item.ReferencingObject.Database, item.ReferencingObject.Schema, item.ReferencingObject.Name,
                item.ReferencedObject.Server, item.ReferencedObject.Database, item.ReferencedObject.Schema, item.ReferencedObject.Name, internalTransaction);

            // If description exists update else insert
            if (item.Id.HasValue)
            {
                // Both update methods send the same parameters. The flag only chooses which
                // method, and so which MethodInfo, reaches GetCommand.
                if (item.IsDescriptionForUsesDependency == true)
                    UpdateUsesDependencyDescriptions(item, internalTransaction);
                else
                    UpdateUsedByDependencyDescriptions(item, internalTransaction);
            }
            else
                InsertDependencyDescriptions(item, internalTransaction);

        }, transaction);
    }

    public void InsertDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
    {
        // OrdinalPosition goes to exactly one of the two ordinal columns, chosen by
        // IsDescriptionForUsesDependency, and the other gets null. For example, with the flag true
        // and position 3, ordinal_position_uses is 3 and ordinal_position_used_by is null.
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("database_id", item.DocumentationId)
            .AddParameter("referencing_server", item.ReferencingObject.Server)
            .AddParameter("referencing_database", item.ReferencingObject.Database)
            .AddParameter("referencing_schema", item.ReferencingObject.Schema)
            .AddParameter("referencing_name", item.ReferencingObject.Name)
            .AddParameter("referencing_type", item.ReferencingObject.Type)
            .AddParameter("referenced_server", item.ReferencedObject.Server)
            .AddParameter("referenced_database", item.ReferencedObject.Database)
            .AddParameter("referenced_schema", item.ReferencedObject.Schema)
            .AddParameter("referenced_name", item.ReferencedObject.Name)
            .AddParameter("referenced_type", item.ReferencedObject.Type)
            .AddParameter("description", item.Description)
            .AddParameter("ordinal_position_uses", item.IsDescriptionForUsesDependency ? item.OrdinalPosition : null)
            .AddParameter("ordinal_position_used_by", !item.IsDescriptionForUsesDependency ? item.OrdinalPosition : null)
            .AddParameter("created_by", LoginStrategy.GetUserName())
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Identifies the row only by item.Id, so Id must already be set, as
    /// InsertOrUpdateDependencyDescriptions ensures before calling.
    /// </summary>
    public void UpdateUsesDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("dependency_descriptions_id", item.Id)
            .AddParameter("description", item.Description)
            .AddParameter("ordinal_position", item.OrdinalPosition)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    /// <summary>
    /// Same parameters as UpdateUsesDependencyDescriptions; only the MethodInfo passed to
    /// GetCommand differs.
    /// </summary>
    public void UpdateUsedByDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("dependency_descriptions_id", item.Id)
            .AddParameter("description", item.Description)
            .AddParameter("ordinal_position", item.OrdinalPosition)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
    }

    public void DeleteDependencyDescriptions(DependencyDescriptions[] items, DbTransaction transaction = null)
    {
        // Every description in the array is deleted through DeleteDependencyDescription, which may
        // also run DeleteDependency for that pair.
        RunTransactionally(DeleteDependencyDescription, items, transaction);
    }

    /// <summary>
    /// The description delete is keyed on the documentation id and all ten object fields, including
    /// both types.
    /// </summary>
    private void DeleteDependencyDescription(DependencyDescriptions dependency, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("database_id", dependency.DocumentationId)
            .AddParameter("referencing_server", dependency.ReferencingObject.Server)
            .AddParameter("referencing_database", dependency.ReferencingObject.Database)
            .AddParameter("referencing_schema", dependency.ReferencingObject.Schema)
            .AddParameter("referencing_name", dependency.ReferencingObject.Name)
            .AddParameter("referencing_type", dependency.ReferencingObject.Type)
            .AddParameter("referenced_server", dependency.ReferencedObject.Server)
            .AddParameter("referenced_database", dependency.ReferencedObject.Database)
            .AddParameter("referenced_schema", dependency.ReferencedObject.Schema)
            .AddParameter("referenced_name", dependency.ReferencedObject.Name)
            .AddParameter("referenced_type", dependency.ReferencedObject.Type)
            .ExecuteNonQueryManaged();

        // Runs after the description delete, on the same transaction, so the remaining-description
        // check reflects that delete. DeleteDependency runs only when the count is zero.
        if (!HasDependencyAnyDescriptions(dependency, transaction))
            DeleteDependency(dependency, transaction);
    }

    /// <summary>
    /// Checks whether specified dependency has any description
    /// </summary>        
    private bool HasDependencyAnyDescriptions(DependencyDescriptions dependency, DbTransaction transaction = null)
    {
        // Unlike the delete above, no database_id is passed, so the count is keyed only on the two
        // objects' ten fields.
        int count = GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("referencing_server", dependency.ReferencingObject.Server)
            .AddParameter("referencing_database", dependency.ReferencingObject.Database)
            .AddParameter("referencing_schema", dependency.ReferencingObject.Schema)
            .AddParameter("referencing_name", dependency.ReferencingObject.Name)
            .AddParameter("referencing_type", dependency.ReferencingObject.Type)
            .AddParameter("referenced_server", dependency.ReferencedObject.Server)
            .AddParameter("referenced_database", dependency.ReferencedObject.Database)
            .AddParameter("referenced_schema", dependency.ReferencedObject.Schema)
            .AddParameter("referenced_name", dependency.ReferencedObject.Name)
            .AddParameter("referenced_type", dependency.ReferencedObject.Type)
            .ExecuteScalarManaged<int>();

        // Any positive count keeps the dependency, and zero lets DeleteDependencyDescription
        // delete it.
        return count > 0;
    }

    /// <summary>
    /// Reached only from DeleteDependencyDescription, and it reuses that description's ten object
    /// fields as the dependency key.
    /// </summary>
    private void DeleteDependency(DependencyDescriptions dependency, DbTransaction transaction = null)
    {
        GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
            .AddParameter("referencing_server", dependency.ReferencingObject.Server)
            .AddParameter("referencing_database", dependency.ReferencingObject.Database)
            .AddParameter("referencing_schema", dependency.ReferencingObject.Schema)
            .AddParameter("referencing_name", dependency.ReferencingObject.Name)
            .AddParameter("referencing_type", dependency.ReferencingObject.Type)
            .AddParameter("referenced_server", dependency.ReferencedObject.Server)
            .AddParameter("referenced_database", dependency.ReferencedObject.Database)
            .AddParameter("referenced_schema", dependency.ReferencedObject.Schema)
            .AddParameter("referenced_name", dependency.ReferencedObject.Name)
            .AddParameter("referenced_type", dependency.ReferencedObject.Type)
            .ExecuteNonQueryManaged();
    }
}
