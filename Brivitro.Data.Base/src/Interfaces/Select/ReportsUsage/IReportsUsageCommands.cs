/*
 * Declares one query that returns the last reports-usage import date for a database, as a nullable
 * DateOnly.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.ReportsUsage
{
    public interface IReportsUsageCommands
    {
        DateOnly? GetLastReportsUsageImportDate(int databaseId, DbTransaction transaction = null);
    }
}
