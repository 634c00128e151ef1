/*
 * Declares commands that clear the exists flag for one database and mark one object, identified by
 * an ObjectIdType item, as synchronized.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Objects
{
    public interface IObjectsCommands
    {
        void ClearExistsFlag(int databaseId, DbTransaction transaction = null);
        void SetObjectSynchronized(Brivitro.Data.Base.Commands.Parameters.Types.ObjectIdType item, DbTransaction transaction = null);
    }
}
