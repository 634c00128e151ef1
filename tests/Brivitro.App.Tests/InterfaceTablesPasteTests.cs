using System.Collections.Generic;
using System.ComponentModel;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.App.UserControls.InterfaceTables.Services;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Rows pasted into the interface tables, checked against the rows pasted before them as the paste screen checks them
    /// before it saves.
    /// </summary>
    public class InterfaceTablesPasteTests
    {
        /// <summary>
        /// A lineage process pasted with only its external id takes its object from the lineage rows of that process: the
        /// first of them leaves the object empty, a later one names it.
        /// </summary>
        [Fact]
        public void LineageProcess_WithOnlyItsExternalId_TakesItsObjectFromTheLineageRowThatNamesIt()
        {
            var service = new InterfaceTablesPasteDataLineageProcessesService();
            var processes = new BindingList<ImportDataLineageProcessesModel>(service.GetDataFromClipboard("\t\t\t\t\tload_orders"));
            var lineage = new List<ImportDataLineageModel>
            {
                new ImportDataLineageModel { ProcessorProcessExternalId = "load_orders", ProcessorObjectName = "", ProcessorObjectType = "" },
                new ImportDataLineageModel
                {
                    ProcessorProcessExternalId = "load_orders", ProcessorObjectSchema = "sales", ProcessorObjectName = "orders_etl",
                    ProcessorObjectType = "PROCEDURE", ProcessorProcessName = "Load orders"
                },
            };

            Assert.True(service.Validate(processes, lineage));

            var process = Assert.Single(processes);
            Assert.Equal(("sales", "orders_etl", "PROCEDURE", "Load orders"),
                (process.ProcessorObjectSchema, process.ProcessorObjectName, process.ProcessorObjectType, process.ProcessorProcessName));
        }
    }
}
