/*
 * Declares the write operations on unique constraints and their member columns. Whole-constraint
 * saves take an ObjectUniqueConstraint. Column links are removed by an ObjectId and added one
 * ObjectIdColumnId at a time. Deletes come as an int[] bulk form and an ObjectId single form.
 * Every member accepts an optional DbTransaction.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;

using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface IConstraintsCommands
    {
        void UpdateUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null);
        void UpdateUserUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null);
        void InsertUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null);
        /// <summary>
        /// Runs in the caller's transaction when one is passed in, otherwise in a transaction of
        /// its own.
        /// </summary>
        void UpdateUniqueConstraintTransactionally(ObjectUniqueConstraint item, DbTransaction transaction = null);
        void DeleteUniqueConstraintColumns(ObjectId id, DbTransaction transaction = null);
        /// <summary>
        /// Adds one column link per call, so a constraint with three columns needs three calls.
        /// </summary>
        void InsertUniqueConstraintColumn(ObjectIdColumnId item, DbTransaction transaction = null);
        void DeleteUniqueConstraints(int[] ids, DbTransaction transaction = null);
        void DeleteUniqueConstraint(ObjectId id, DbTransaction transaction = null);
    }
}
