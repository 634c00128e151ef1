/*
 * Declares the write operations on relations between tables, mirroring the unique-constraint
 * commands. There are paired system and user saves, column-link delete and insert, and bulk and
 * single deletes. Description updates take ObjectIdDescription items in array and single form.
 * Every member accepts an optional DbTransaction defaulting to null.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;

using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface IRelationsCommands
    {
        void UpdateRelationAndColumns(ObjectRelation item, DbTransaction transaction = null);
        void UpdateUserRelationAndColumns(ObjectRelation item, DbTransaction transaction = null);
        void InsertRelationAndColumns(ObjectRelation item, DbTransaction transaction = null);
        void UpdateRelationTransactionally(ObjectRelation item, DbTransaction transaction = null);
        void DeleteRelationColumns(ObjectId id, DbTransaction transaction = null);
        /// <summary>
        /// Unlike the constraint counterpart, the item type here is ObjectIdColumnsIds, with a
        /// plural name.
        /// </summary>
        void InsertRelationColumn(ObjectIdColumnsIds item, DbTransaction transaction = null);
        void DeleteRelations(int[] ids, DbTransaction transaction = null);
        void DeleteRelation(ObjectId id, DbTransaction transaction = null);
        void UpdateRelation(ObjectRelation item, DbTransaction transaction = null);
        void UpdateUserRelation(ObjectRelation item, DbTransaction transaction = null);
        void UpdateRelationsDescriptions(ObjectIdDescription[] items, DbTransaction transaction = null);
        void UpdateRelationDescription(ObjectIdDescription item, DbTransaction transaction = null);
    }
}
