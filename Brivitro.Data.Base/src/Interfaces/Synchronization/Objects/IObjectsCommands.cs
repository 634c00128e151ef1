/*
 * Declares one int-returning method that takes an object id, a nullable server time, an object
 * type and an update id, with an optional transaction.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Objects
{
    public interface IObjectsCommands
    {
        public int SynchronizeObjectDelete(int objectId, DateTime? serverTime, string objectType, int updateId,
            DbTransaction transaction = null);
    }
}
