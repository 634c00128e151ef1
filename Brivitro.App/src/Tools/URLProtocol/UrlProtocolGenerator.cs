using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System.Text;
using Brivitro.App.MenuTree;

namespace Brivitro.App.Tools.URLProtocol
{
    public static class UrlProtocolGenerator
    {
        public static string CreateLinkToObject(DBTreeNode dbTreeNode)
        {
            StringBuilder url = new StringBuilder();
            url.Append($"brivitrodesktop://");
            url.Append(StaticData.CurrentRepository);
            url.Append('/');

            if (dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.SearchLinkedObjects)
            {
                return url.ToString();
            }

            // The folder check runs first, so a folder outside any linkable container yields
            // "<class>/0" even when other flags are set. AllDocumentation folders skip this branch
            // and fall through.
            if (dbTreeNode.IsFolder && !dbTreeNode.IsInLinkableContainer && dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.AllDocumentation)
            {
                url.Append(SharedDatabaseClassEnum.TypeToString(dbTreeNode.Class));
                url.Append('/');
                url.Append(0);
            }
            else if (dbTreeNode.IsLinkableContainer)
            {
                url.Append(SharedDatabaseClassEnum.TypeToString(dbTreeNode.Class));
                url.Append('/');
                url.Append(dbTreeNode.Id);
            }
            else if (dbTreeNode.IsInLinkableContainer)
            {
                // Uses the nearest linkable container ancestor when there is one, otherwise the
                // node's own container. For example, class C, container id 7, type T and id 42
                // give "C/7/T/42" after the prefix.
                url.Append(SharedDatabaseClassEnum.TypeToString(dbTreeNode.ParentLinkableContainerNode?.Class ?? dbTreeNode.ContainerClass));
                url.Append('/');
                url.Append(dbTreeNode.ParentLinkableContainerNode?.Id ?? dbTreeNode.ContainerId);
                url.Append('/');
                url.Append(SharedObjectTypeEnum.TypeToString(dbTreeNode.ObjectType));
                url.Append('/');
                url.Append(dbTreeNode.Id);
            }
            else if (dbTreeNode.IsContainer)
            {
                // A container that is not linkable is addressed by its object type, not by a
                // database class.
                url.Append(SharedObjectTypeEnum.TypeToString(dbTreeNode.ObjectType));
                url.Append('/');
                url.Append(dbTreeNode.Id);
            }
            else
            {
                // Other objects use their direct container: "<container class>/<container
                // id>/<type>/<id>".
                url.Append(SharedDatabaseClassEnum.TypeToString(dbTreeNode.ContainerClass));
                url.Append('/');
                url.Append(dbTreeNode.ContainerId);
                url.Append('/');
                url.Append(SharedObjectTypeEnum.TypeToString(dbTreeNode.ObjectType));
                url.Append('/');
                url.Append(dbTreeNode.Id);
            }

            return url.ToString();
        }

        public static string CreateLinkToObject(NodeData nodeData)
        {
            StringBuilder url = new StringBuilder();
            url.Append($"brivitrodesktop://");
            url.Append(StaticData.CurrentRepository);
            url.Append('/');

            if (nodeData.Type == SharedObjectTypeEnum.ObjectType.SearchLinkedObjects)
            {
                return url.ToString();
            }

            if (nodeData.IsFolder && !nodeData.IsInLinkableContainer && nodeData.Type != SharedObjectTypeEnum.ObjectType.AllDocumentation)
            {
                url.Append(SharedDatabaseClassEnum.TypeToString(nodeData.Class));
                url.Append('/');
                url.Append(0);
            }
            else if (nodeData.IsLinkableContainer)
            {
                url.Append(SharedDatabaseClassEnum.TypeToString(nodeData.Class));
                url.Append('/');
                // Id is nullable here, and Value throws InvalidOperationException when it is
                // unset, so each branch needs the ids it reads.
                url.Append(nodeData.Id.Value);
            }
            else if (nodeData.IsInLinkableContainer)
            {
                // The class and the id fall back to the plain container values separately.
                url.Append(SharedDatabaseClassEnum.TypeToString(nodeData.LinkableContainerClass ?? nodeData.ContainerClass));
                url.Append('/');
                url.Append((nodeData.LinkableContainerId ?? nodeData.ContainerId).Value);
                url.Append('/');
                url.Append(SharedObjectTypeEnum.TypeToString(nodeData.Type));
                url.Append('/');
                url.Append(nodeData.Id.Value);
            }
            else if (nodeData.IsContainer)
            {
                url.Append(SharedObjectTypeEnum.TypeToString(nodeData.Type));
                url.Append('/');
                url.Append(nodeData.Id.Value);
            }
            else
            {
                url.Append(SharedDatabaseClassEnum.TypeToString(nodeData.ContainerClass));
                url.Append('/');
                url.Append(nodeData.ContainerId.Value);
                url.Append('/');
                url.Append(SharedObjectTypeEnum.TypeToString(nodeData.Type));
                url.Append('/');
                url.Append(nodeData.Id.Value);
            }

            return url.ToString();
        }
    }
}
