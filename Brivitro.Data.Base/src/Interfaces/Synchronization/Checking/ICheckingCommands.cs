/*
 * Declares one check on an object's name, schema, type, database id and nullable modify date,
 * returning ValueResult<string>; externalId and transaction are optional.
 */
using Brivitro.Data.Base.Commands.Results;
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Checking
{
    public interface ICheckingCommands
    {
        ValueResult<string> CheckSynchronization(string name, string schema, string objectType,
            int databaseId, DateTime? dbmsModifyDate, string externalId = null, DbTransaction transaction = null);
    }
}
