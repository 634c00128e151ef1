/*
 * Records the outcome of one rule instance run. A run row is inserted and saved first; then the
 * instance's stored failed rows are either cleared or merged with the rows from this run. A failed
 * merge does not throw. Its messages are appended to the run's error text, and the run row that
 * was already saved is updated to ERROR. Every write goes through the injected unit of work, and
 * Save is called after each step.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Tools;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;
using Brivitro.DataQuality.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Brivitro.App.DataQuality.Services
{
    public class DataQualityRuleRunSaveService : IDataQualityRuleRunSaveService
    {
        private IUnitOfWork _unitOfWork;

        public DataQualityRuleRunSaveService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The run row is saved before failed rows are touched, so the run stays recorded even when
        /// the merge fails. After that, the merge can only change the run's status to ERROR.
        /// </summary>
        public void SaveRunResult(DqRuleInstances columnRule, int databaseId, DataQualityRuleInstanceRun ruleInstanceRun)
        {
            // Reuses the run's own error builder when there is one, so merge errors are appended
            // to the same text. An empty builder stores null in Errors.
            StringBuilder errors = ruleInstanceRun.Errors ?? new StringBuilder();

            DqRuleRuns ruleRun = new DqRuleRuns()
            {
                RuleInstanceId = columnRule.RuleInstanceId,
                DatabaseId = databaseId,
                ExecutionId = ruleInstanceRun.ExecutionId,
                StartDate = ruleInstanceRun.StartTimeUtc,
                TestTime = ruleInstanceRun.TestTime,
                Status = GetRunStatus(ruleInstanceRun.Result),
                TotalRows = ruleInstanceRun.Result?.NumberOfAllRows,
                TestedRows = ruleInstanceRun.Result?.NumberOfTestedRows,
                FailedRows = ruleInstanceRun.Result?.NumberOfRowsThatFailedRule,
                NullRows = ruleInstanceRun.Result?.NumberOfNullRows,
                FilterSql = columnRule.FilterSql,
                Parameters = columnRule.Parameters,
                Query = ruleInstanceRun.InstanceQueryProcessedData?.RuleInstanceQuery,
                Errors = errors.Length > 0 ? errors.ToString() : null,
                CreatedBy = LoginStrategy.GetUserName(),
                ModifiedBy = LoginStrategy.GetUserName(),
            };

            _unitOfWork.DataQualityRuleRuns.Insert(ruleRun);
            _unitOfWork.Save();

            // Stored rows are wiped when the run found zero failures, or when saving is switched
            // off on the instance or on its rule. For example, 3 failures on an instance with
            // SaveFailedRows false still remove the earlier stored rows.
            if (ruleInstanceRun.Result?.NumberOfRowsThatFailedRule == 0
                || !columnRule.SaveFailedRows
                || !columnRule.Rule.SavingFailedRowsEnabled)
            {
                ClearFailedRows(columnRule.RuleInstanceId);
            }
            else
            {
                var saveFailedRowsResult = this.ProcessFailedRows(columnRule, ruleInstanceRun.EndTimeUtc, ruleInstanceRun.Result?.FailedRows);
                if (saveFailedRowsResult.IsFailure)
                {
                    foreach (var saveFailedRowsError in saveFailedRowsResult.Errors)
                    {
                        errors.AppendLine(saveFailedRowsError.Message);
                    }

                    // Only a failed merge rewrites the run. Its status becomes ERROR, and the
                    // combined error text replaces what was saved above, in a second save.
                    ruleRun.Status = "ERROR";
                    ruleRun.Errors = errors.ToString();
                    _unitOfWork.DataQualityRuleRuns.Update(ruleRun);
                    _unitOfWork.Save();
                }
            }
        }

        /// <summary>
        /// A missing result or a missing failure count gives ERROR, zero failures gives OK, and any
        /// other count gives FAIL. For example, 5 failed rows gives FAIL.
        /// </summary>
        private string GetRunStatus(DataQualityRuleInstanceRunResult runResult)
        {
            if (runResult?.NumberOfRowsThatFailedRule == null)
            {
                return "ERROR";
            }

            return runResult?.NumberOfRowsThatFailedRule == 0 ? "OK" : "FAIL";
        }

        /// <summary>
        /// Deletes every stored failed row of the instance and saves at once.
        /// </summary>
        private void ClearFailedRows(int ruleInstanceId)
        {
            _unitOfWork.DataQualityFailedRows.DeleteWhere(failedRow => failedRow.RuleInstanceId == ruleInstanceId);
            _unitOfWork.Save();
        }

        /// <summary>
        /// Merges this run's failed rows into the stored set by row id. Matching rows are updated,
        /// new ids are inserted, and stored ids missing from the run are deleted. Any exception
        /// thrown along the way is returned as an error result carrying its message.
        /// </summary>
        private Result ProcessFailedRows(DqRuleInstances columnRule, DateTime endTime, List<FailedRow> failedRows)
        {
            try
            {
                // An empty list returns before stored rows are read, so the rows already stored
                // stay as they are.
                if (failedRows?.Count == 0)
                {
                    return Result.Empty();
                }

                // Ids are grouped case-insensitively, so 'a1' and 'A1' count as duplicates. Each
                // duplicate is quoted except the literal NULL. For example, the ids a, A, NULL,
                // NULL report 'a' and NULL.
                var duplicatedIds = failedRows
                    .GroupBy(failedRow => failedRow.FailedRowId, StringComparer.OrdinalIgnoreCase)
                    .Where(group => group.Count() > 1)
                    .Select(group => group.Key == "NULL" ? group.Key : $"'{group.Key}'")
                    .OrderBy(id => id)
                    .ToList();

                // Any duplicate stops the merge before stored rows are read or changed, because
                // each run id has to match at most one stored row.
                if (duplicatedIds.Any())
                {
                    return Result.Error(additionalMessage: "There are duplicated row ids among obtained failed rows." + Environment.NewLine + "Correct the ID column(s) field in the Failed rows configuration of the instance." + Environment.NewLine + $"The duplicated ids are: {string.Join(", ", duplicatedIds)}.");
                }

                // Stored rows are keyed by RowId with the default case-sensitive comparer, unlike
                // the duplicate check above. If two stored rows share a RowId, ToDictionary
                // throws, and the catch turns that into an error result.
                Dictionary<string, DqFailedRows> savedFailedRows =
                            _unitOfWork.DataQualityFailedRows.Query()
                            .Where(failedRow => failedRow.RuleInstanceId == columnRule.RuleInstanceId)
                            .ToList()
                            .ToDictionary(failedRow => failedRow.RowId);

                var failedRowsIdsFromCurrentRun = failedRows.Select(failedRow => failedRow.FailedRowId).ToList();

                // This is evaluated lazily: the stored rows whose id is absent from this run are
                // enumerated only when they are passed to Delete below.
                var failedRowsToRemove = savedFailedRows.Where(failedRow => !failedRowsIdsFromCurrentRun.Contains(failedRow.Key))
                                                        .Select(failedRow => failedRow.Value);

                var failedRowsToAdd = new List<DqFailedRows>();
                var failedRowsToUpdate = new List<DqFailedRows>();

                foreach (FailedRow failedRow in failedRows)
                {
                    // An existing row keeps its FirstSeen; only LastSeen, the modifier and the
                    // values are refreshed. A new id starts with FirstSeen and LastSeen both set
                    // to the run's end time.
                    var savedFailedRow = savedFailedRows.GetValueOrDefault(failedRow.FailedRowId);
                    if (savedFailedRow != null)
                    {
                        savedFailedRow.LastSeen = endTime;
                        savedFailedRow.ModifiedBy = LoginStrategy.GetUserName();
                        savedFailedRow.RowValues = FailedRowsValuesParser.Serialize(failedRow.Values);
                        failedRowsToUpdate.Add(savedFailedRow);
                    }
                    else
                    {
                        failedRowsToAdd.Add(new DqFailedRows
                        {
                            RuleInstanceId = columnRule.RuleInstanceId,
                            RowId = failedRow.FailedRowId,
                            FirstSeen = endTime,
                            LastSeen = endTime,
                            RowValues = FailedRowsValuesParser.Serialize(failedRow.Values),
                            CreatedBy = LoginStrategy.GetUserName(),
                            ModifiedBy = LoginStrategy.GetUserName(),
                        });
                    }
                }

                // Save is called once, after the update, insert and delete sets have all been
                // handed to the repository.
                _unitOfWork.DataQualityFailedRows.UpdateRange(failedRowsToUpdate);
                _unitOfWork.DataQualityFailedRows.BulkInsert(failedRowsToAdd, false);
                _unitOfWork.DataQualityFailedRows.Delete(failedRowsToRemove);
                _unitOfWork.Save();
            }
            catch (Exception ex)
            {
                return Result.Error(additionalMessage: ex.Message);
            }

            return Result.Success();
        }
    }
}
