/*
 * Converts a tabular structured data source's connection details into connection detail rows via
 * JSON, returning null when there are no details or parsing fails.
 */
using static Brivitro.App.StaticData;
using Brivitro.Log.Error;
using Brivitro.Model.Data.LinkedSources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.SsasTabular.Helpers
{
    internal class SsasTabularHelper
    {
        internal static List<IConnectionDetailRow> PrepareConnectionDetails(Microsoft.AnalysisServices.Tabular.StructuredDataSource datasource)
        {
            if (datasource?.ConnectionDetails == null) return null;

            try
            {
                // Serializing the library object and parsing it back lets FromJson do the mapping.
                // Only JsonException is caught and logged; other exceptions propagate.
                return ConnectionDetailRowBase
                    .FromJson(JsonConvert.SerializeObject(datasource.ConnectionDetails))
                    .ToList();
            }
            catch (JsonException ex)
            {
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}Exception for datasource: {datasource.Name}" +
                                                                  $"An exception: {ex}");
                return null;
            }
        }
    }
}
