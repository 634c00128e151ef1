/*
 * Adds five strings describing a finished task (time, task type, status, additional info and retry
 * count) to the program-information dictionary. The caller formats all five, and nulls pass
 * through as null values. The class derives directly from ParametersWithBrivitroBuilder, so its
 * events carry no session_id and no connection keys.
 */
using System.Collections.Generic;
using Brivitro.Tracking.Models;

namespace Brivitro.Tracking.Builders
{
    /// <summary>
    /// Program parameters and the outcome of a finished task: time, type, status, extra information and retries.
    /// </summary>
    public class ParametersWithBrivitroConnectionBuilderEventSpecificTimeTaskTypeStatusAdditionalInfoRetryCount : ParametersWithBrivitroBuilder
    {
        private readonly string time;
        private readonly string taskType;
        private readonly string status;
        private readonly string additionalInfo;
        /// <summary>
        /// Stored as a string, so its format, for example "3", is left to the caller.
        /// </summary>
        private readonly string retryCount;

        public ParametersWithBrivitroConnectionBuilderEventSpecificTimeTaskTypeStatusAdditionalInfoRetryCount(
            TrackingBrivitroParameters brivitroParameters, string time, string taskType, string status,
            string additionalInfo, string retryCount)
            : base(brivitroParameters)
        {
            this.time = time;
            this.taskType = taskType;
            this.status = status;
            this.additionalInfo = additionalInfo;
            this.retryCount = retryCount;
        }

        public override Dictionary<string, string> Build()
        {
            // The base keys are written first. None of the five keys added here clashes with
            // product_version or os_version, so nothing from the base is overwritten.
            var parameters = base.Build();
            parameters["time"] = time;
            parameters["task_type"] = taskType;
            parameters["status"] = status;
            parameters["additional_info"] = additionalInfo;
            parameters["retry_count"] = retryCount;
            return parameters;
        }
    }
}
