/*
 * Flattens the datasets of already loaded paginated (RDL) report contents into column rows, one
 * per dataset field. Before its fields are read, each dataset's MyExternalId is set from
 * PowerBiHelper.GetMyExternalIdForRdlDatasets, which changes the passed-in objects. Every field is
 * added without a name check, at a position counted from 1 within its dataset. Rows accumulate in
 * a field, so each further call to GetRdlDatasetColumns appends to the same list and returns it
 * again.
 */
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.MicrosoftModel.PowerBiModel;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using System.Collections.Generic;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Columns
{
    class PowerBiRdlDatasetsColumnsProcessor
    {
        readonly List<ReportContents> rdlReportsContents;
        readonly List<PowerBiDatasetColumn> powerBiRdlDatasetColumns = new List<PowerBiDatasetColumn>();
        public readonly List<string> datasetsWithJsonExceptions = new List<string>();

        public PowerBiRdlDatasetsColumnsProcessor(List<ReportContents> rdlReportsContents)
        {
            this.rdlReportsContents = rdlReportsContents;
        }

        public List<PowerBiDatasetColumn> GetRdlDatasetColumns()
        {
            foreach (var reportContent in rdlReportsContents)
            {
                foreach (var dataset in reportContent.DataSets)
                {
                    dataset.MyExternalId = PowerBiHelper.GetMyExternalIdForRdlDatasets(dataset, reportContent);
                    int counter = 1;
                    foreach (var field in dataset.Fields)
                    {
                        var powerBiDatasetColumn = new PowerBiDatasetColumn(field, dataset, counter);
                        powerBiRdlDatasetColumns.Add(powerBiDatasetColumn);
                        counter++;
                    }
                }
            }
            return powerBiRdlDatasetColumns;
        }
    }
}
