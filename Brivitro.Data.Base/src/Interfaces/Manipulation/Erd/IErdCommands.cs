/*
 * Declares commands that save entity-relationship diagram content (links, nodes, node columns and
 * post-it notes) and duplicate each kind from one area to another. Parameter types are written
 * fully qualified because the file imports only System.Data.Common.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Erd
{
    public interface IErdCommands
    {
        void InsertOrUpdateErdLinks(Brivitro.Data.Base.Commands.Parameters.Types.ErdLink[] items, DbTransaction transaction = null);
        void InsertErdLink(Brivitro.Data.Base.Commands.Parameters.Types.ErdLink item, DbTransaction transaction = null);
        void UpdateErdLink(Brivitro.Data.Base.Commands.Parameters.Types.ErdLink item, DbTransaction transaction = null);
        void InsertOrUpdateErdNodes(Brivitro.Data.Base.Commands.Parameters.Types.ErdNode[] items, DbTransaction transaction = null);
        /// <summary>
        /// Nodes and post-its are deleted by plain int id arrays, while inserts and updates take
        /// whole parameter objects.
        /// </summary>
        void DeleteErdNodes(int[] ids, DbTransaction transaction = null);
        void InsertOrDeleteErdNodeColumns(Brivitro.Data.Base.Commands.Parameters.Types.ErdNodeColumn[] items, DbTransaction transaction = null);
        void InsertOrUpdateErdPostIts(Brivitro.Data.Base.Commands.Parameters.Types.ErdPostIt[] items, DbTransaction transaction = null);
        void DeleteErdPostIts(int[] ids, DbTransaction transaction = null);
        /// <summary>
        /// The duplicate commands take the new area id first and the old area id second. Because
        /// both are ints, swapping them still compiles.
        /// </summary>
        void DuplicateERDNodes(int newAreaId, int oldAreaId, DbTransaction transaction = null);
        void DuplicateERDLinks(int newAreaId, int oldAreaId, DbTransaction transaction = null);
        void DuplicatePostIts(int newAreaId, int oldAreaId, DbTransaction transaction = null);

        void DuplicateERDNodeColumns(int newAreaId, int oldAreaId, DbTransaction transaction = null);
    }
}
