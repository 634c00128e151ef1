/*
 * Models the tree's root node for the connected repository, named "database@host" from the current
 * login info. It marks its name with "*" while edited.
 */
using static Brivitro.App.Tools.LastConnectionInfo;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
    public class RepositoryDBTreeNode : DBTreeNode
    {
        /// <summary>
        /// This is recomputed on every read, but the constructor copies it into BaseName only once.
        /// </summary>
        public static string RepositoryName => $"{LoginInfo.BrivitroDatabase}@{LoginInfo.BrivitroHost}";
        /// <summary>
        /// -1 is returned because the root sits in no container.
        /// </summary>
        public override int ContainerId => -1;

        public override string Name
        {
            get
            {
                string name = BaseName;
                if (IsEdited)
                    name += "*";
                return name;
            }
        }

        public RepositoryDBTreeNode()
        {
            BaseName = RepositoryName;
            ObjectType = SharedObjectTypeEnum.ObjectType.Repository;
        }
    }
}
