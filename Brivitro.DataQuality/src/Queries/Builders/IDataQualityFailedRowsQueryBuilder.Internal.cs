/*
 * Turns a rule instance's query and prepared failed-rows data into a failed-rows query model,
 * taking the SQL pieces from the queries provider passed in.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Queries.Providers;

namespace Brivitro.DataQuality.Queries.Builders;
internal interface IDataQualityFailedRowsQueryBuilder
{
    FailedRowsQueryModel Build(
        IDataQualityQueriesProvider dataQualityQueriesProvider,
        string ruleInstanceQuery,
        FailedRowsQueryData failedRowsQueryData);
}
