/*
 * Declares three bulk-add commands started from a tree node: objects of a chosen type, tables with
 * an optional object type, and glossary terms.
 */
using Brivitro.App.MenuTree;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IObjectsBulkAddingManager
    {
        void BulkAddObjects(DBTreeNode invokingNode, SharedObjectTypeEnum.ObjectType typeOfObjectsThatWillBeBulkAdded);
        void BulkAddTables(SharedObjectTypeEnum.ObjectType? objectType, DBTreeNode invokingDBNode);
        void BulkAddTerms(DBTreeNode invokingNode);
    }
}
