/*
 * Converts a Hangfire StateHistoryDto into rows ready for display. The state's creation time is
 * shifted to local time, and each entry in its data dictionary becomes a HistoryDataRow whose
 * value is reformatted according to its key. Timestamp keys are deserialized and shown as local
 * time strings. Latency and duration keys are turned from milliseconds into short text. Any other
 * key, or any value that fails to parse, is kept as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hangfire.Common;
using Hangfire.Storage.Monitoring;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Scheduler.Models
{
    public class ExecutionHistoryRow
    {
        public string StateName { get; set; }
        public string Reason { get; set; }
        public DateTime CreatedAt { get; set; }
        public List<HistoryDataRow> Data { get; }

        public ExecutionHistoryRow(StateHistoryDto stateHistoryDto)
        {
            StateName = stateHistoryDto.StateName;
            Reason = stateHistoryDto.Reason;
            CreatedAt = stateHistoryDto.CreatedAt.ToLocalTime();
            Data = stateHistoryDto.Data.Select(x => new HistoryDataRow(x.Key, x.Value)).ToList();
        }
    }

    public class HistoryDataRow
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public HistoryDataRow(string key, string value)
        {
            Key = key;
            Value = ProcessPropertyValue(key, value);
        }

        /// <summary>
        /// Parsing errors of any kind are swallowed, and the unchanged input is returned.
        /// </summary>
        private static string ProcessPropertyValue(string key, string value)
        {
            try
            {
                switch (key)
                {
                    case "DeletedAt":
                    case "StartedAt":
                    case "EnqueueAt":
                    case "EnqueuedAt":
                    case "FailedAt":
                    case "ScheduledAt":
                    case "SucceededAt":
                        // Hangfire's JobHelper parses the serialized timestamp. The result is
                        // converted to local time and formatted with the current culture's default
                        // format.
                        DateTime deserializedDate = JobHelper.DeserializeDateTime(value);
                        deserializedDate = deserializedDate.ToLocalTime();
                        return deserializedDate.ToString();
                    case "Latency":
                    case "PerformanceDuration":
                        // Whole milliseconds are parsed with the invariant culture. Values under
                        // 1000 stay in milliseconds: 850 gives "850 milliseconds". Larger values
                        // use integer division: 2500 gives "2 seconds" and 59999 gives "59
                        // seconds".
                        long miliSeconds = long.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                        if (miliSeconds < 1000)
                        {
                            return miliSeconds + " milliseconds";
                        }
                        return (miliSeconds / 1000) + " seconds";
                    case "ExceptionType":
                    case "ExceptionMessage":
                    case "ExceptionDetails":
                    case "Queue":
                    default:
                        return value;
                }
            }
            catch
            {
                // in case of failure return raw value
            }

            return value;
        }
    }
}
