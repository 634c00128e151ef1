/*
 * Declares the write operations behind a schema import run and the descriptions it records.
 * InsertSchemaUpdate and InsertSchemaUpdateStep return nullable ids, so a caller must handle null
 * before passing a value to members that take a plain int. Those members are UpdateObjectChanges,
 * UpdateSchemaUpdateEndTime and UpdateSchemaUpdateStep. Every member ends with an optional
 * DbTransaction that defaults to null, so several calls can share one transaction or each can run
 * without one.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;

using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.SchemaImportsAndChanges
{
    public interface ISchemaImportsAndChangesCommands
    {
        int? InsertSchemaUpdate(SchemaUpdate schemaUpdate, DbTransaction transaction = null);
        void UpdateObjectChanges(int updateId, DbTransaction transaction = null);
        /// <summary>
        /// The description setters from here on share one shape. Each takes an int id and the new
        /// text, and hands back a string and a DateTime? through out parameters. Callers must be
        /// ready for a null date.
        /// </summary>
        void UpdateTableDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateRelationDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateRelationColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateUniqueConstraintDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateUniqueConstraintColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateTriggerDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateProcedureDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateParameterDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateSchemaUpdateDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        void UpdateReportDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null);
        /// <summary>
        /// Takes only a bool and no id, so nothing in the signature ties this switch to one update
        /// or step.
        /// </summary>
        void SetEnabled(bool enabled, DbTransaction transaction = null);
        /// <summary>
        /// Creates a step under an update id with a name and a status string. The int? result is
        /// the stepId expected by UpdateSchemaUpdateStep.
        /// </summary>
        int? InsertSchemaUpdateStep(int updateId, string name, string status, DbTransaction transaction = null);
        /// <summary>
        /// Sets the status, an object count and a message in one call. The count is a plain int, so
        /// a caller with no count still has to pass a number such as 0.
        /// </summary>
        void UpdateSchemaUpdateStep(int stepId, string status, int objectsCount, string message, DbTransaction transaction = null);
        void UpdateSchemaUpdateEndTime(int updateId, DbTransaction transaction = null);
    }
}
