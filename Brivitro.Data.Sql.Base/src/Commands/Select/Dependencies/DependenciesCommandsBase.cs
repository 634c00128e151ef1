using Brivitro.Data.Base.Interfaces.Select.Dependencies;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Dependencies;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.Dependencies
{
    /// <summary>
    /// Each public method runs the query stored for it in the "Select.Dependencies" group, binds
    /// its arguments and maps the rows to the returned model type.
    /// </summary>
    public class DependenciesCommandsBase<ConnectionType>: CommandsBase<ConnectionType>, IDependenciesCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// "Select.Dependencies" picks the configuration section from which this class takes its
        /// query texts.
        /// </summary>
        public DependenciesCommandsBase(Configuration.ConfigurationDataBase configurationData) : base(configurationData, "Select.Dependencies")
        {
        }

        /// <summary>
        /// Return table of objects that are used by given object
        /// </summary>
        /// <param name="documentationId">Document Id of document that contains given object</param>
        /// <param name="referencingServer">Server Name of the given object</param>
        /// <param name="referencingDatabase">Database Name of the given object</param>
        /// <param name="referencingSchema">Schema Name of the given object</param>
        /// <param name="referencingName">Name of the given object</param>
        /// <param name="referencingType">Type of the given object</param>
        /// <param name="transaction">Optional transaction to run on ADO.NET</param>
        public List<UsesDependencyObject> GetUses(int documentationId, string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null)
        {
            // The command text is looked up by the calling method, so renaming this method changes
            // which query runs.
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                    .AddParameter("database_id", documentationId)
                                    .AddParameter("referencing_server", referencingServer)
                                    .AddParameter("referencing_database", referencingDatabase)
                                    .AddParameter("referencing_schema", referencingSchema)
                                    .AddParameter("referencing_name", referencingName)
                                    .AddParameter("referencing_type", referencingType)
                                    .AddCustomParameter("TABLES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT", GetListOfTypesStoredInTablesTableWithDependencySupport())
                                    .AddCustomParameter("PROCEDURES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT", GetListOfTypesStoredInProceduresTableWithDependencySupport());
            // An object with no dependencies gives an empty list rather than null.
            return command.ExecuteForObjects<UsesDependencyObject>();
        }

        /// <summary>
        /// Return table of objects that use the given object
        /// </summary>
        /// <param name="documentationId">Document Id of document that contains given object</param>
        /// <param name="referencedServer">Server Name of the given object</param>
        /// <param name="referencedDatabase">Database Name of the given object</param>
        /// <param name="referencedSchema">Schema Name of the given object</param>
        /// <param name="referencedName">Name of the given object</param>
        /// <param name="referencedType">Type of the given object</param>
        /// <param name="notWithStatus">Return dependencies for object statuses that doesn't exists in this parameter</param>
        /// <param name="transaction">Optional transaction to run on ADO.NET</param>
        public List<UsedByDependencyObject> GetUsedBy(int documentationId, string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, string notWithStatus, DbTransaction transaction = null)
        {
            // Like GetUses, but matched on the referenced side, with not_status excluding objects
            // by status; the same type lists are passed so both directions see the same object
            // types.
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                   .AddParameter("database_id", documentationId)
                                   .AddParameter("referenced_server", referencedServer)
                                   .AddParameter("referenced_database", referencedDatabase)
                                   .AddParameter("referenced_schema", referencedSchema)
                                   .AddParameter("referenced_name", referencedName)
                                   .AddParameter("referenced_type", referencedType)
                                   .AddParameter("not_status", notWithStatus)
                                   .AddCustomParameter("TABLES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT", GetListOfTypesStoredInTablesTableWithDependencySupport())
                                   .AddCustomParameter("PROCEDURES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT", GetListOfTypesStoredInProceduresTableWithDependencySupport());
            // Every row the query returns becomes one object, with no filtering here.
            return command.ExecuteForObjects<UsedByDependencyObject>();
        }

        /// <summary>
        /// Return table of relations that references the given object
        /// </summary>
        /// <param name="documentationId">Document Id of document that contains object that references</param>
        /// <param name="objectId">(optional) Object Id of the object that references</param>
        /// <param name="referencingServer">Server Name of the given object</param>
        /// <param name="referencingDatabase">Database Name of the given object</param>
        /// <param name="referencingSchema">Schema Name of the given object</param>
        /// <param name="referencingName">Name of the given object</param>
        /// <param name="referencingType">Type of the given object</param>
        /// <param name="transaction">Optional transaction to run on ADO.NET</param>
        public List<RelationDependencyObject> GetRelationsForUses(int documentationId, int? objectId, string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null)
        {
            // object_id is nullable here and is bound as passed, so the query itself decides how a
            // missing id narrows the match.
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                    .AddParameter("database_id", documentationId)
                                    .AddParameter("object_id", objectId)
                                    .AddParameter("referencing_server", referencingServer)
                                    .AddParameter("referencing_database", referencingDatabase)
                                    .AddParameter("referencing_schema", referencingSchema)
                                    .AddParameter("referencing_name", referencingName)
                                    .AddParameter("referencing_type", referencingType);
            // Relations are returned without the type lists that GetUses passes, so they are not
            // limited by dependency support.
            return command.ExecuteForObjects<RelationDependencyObject>();
        }

        /// <summary>
        /// Return table of relations that references the given object
        /// </summary>
        /// <param name="documentationId">Document Id of document that contains the given object</param>
        /// <param name="objectId">(optional) Object Id of the given object</param>
        /// <param name="referencedServer">Server Name of the given object</param>
        /// <param name="referencedDatabase">Database Name of the given object</param>
        /// <param name="referencedSchema">Schema Name of the given object</param>
        /// <param name="referencedName">Name of the given object</param>
        /// <param name="referencedType">Type of the given object</param>
        /// <param name="transaction">Optional transaction to run on ADO.NET</param>
        public List<RelationDependencyObject> GetRelationsForUsedBy(int documentationId, int? objectId, string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, DbTransaction transaction = null)
        {
            // Mirror of GetRelationsForUses, with the given object on the referenced side.
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                    .AddParameter("database_id", documentationId)
                                    .AddParameter("object_id", objectId)
                                    .AddParameter("referenced_server", referencedServer)
                                    .AddParameter("referenced_database", referencedDatabase)
                                    .AddParameter("referenced_schema", referencedSchema)
                                    .AddParameter("referenced_name", referencedName)
                                    .AddParameter("referenced_type", referencedType);
            // The same model type is used for both directions of relations.
            return command.ExecuteForObjects<RelationDependencyObject>();
        }

        /// <summary>
        /// Return table of triggers for the objects used by the given object
        /// </summary>
        /// <param name="documentationId">Document Id of document that contains object that references</param>
        /// <param name="objectId">Object Id of the object that references</param>
        /// <param name="referencingServer">Server Name of the given object</param>
        /// <param name="referencingDatabase">Database Name of the given object</param>
        /// <param name="referencingSchema">Schema Name of the given object</param>
        /// <param name="referencingName">Name of the given object</param>
        /// <param name="referencingType">Type of the given object</param>
        /// <param name="transaction">Optional transaction to run on ADO.NET</param>
        public List<TriggerUsesDependencyObject> GetTriggersForUses(int documentationId, int objectId, string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null)
        {
            // Unlike the relation methods, objectId is required here and is always bound as a
            // value.
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                    .AddParameter("database_id", documentationId)
                                    .AddParameter("object_id", objectId)
                                    .AddParameter("referencing_server", referencingServer)
                                    .AddParameter("referencing_database", referencingDatabase)
                                    .AddParameter("referencing_schema", referencingSchema)
                                    .AddParameter("referencing_name", referencingName)
                                    .AddParameter("referencing_type", referencingType);
            // Triggers come back as their own model type, separate from ordinary uses.
            return command.ExecuteForObjects<TriggerUsesDependencyObject>();
        }
    }
}
