/*
 * Specializes the shared sample-data lookup form for the import action and adds nothing beyond its
 * constructor.
 */
namespace Brivitro.App.Forms.Lookups
{
    public class SampleDataForImportToLookupForm : SampleDataForLookupForm
    {
        /// <summary>
        /// Forwards the caption and both services unchanged, fixing the base's two verb arguments
        /// to "Import" and "importing".
        /// </summary>
        public SampleDataForImportToLookupForm(string parentWindowCaption, Brivitro.App.DataProfiling.Services.IDataProfilingService dataProfilingService,
            Brivitro.App.DataProfiling.Services.IDataProfilingManagerService dataProfilingManagerService)
            : base(parentWindowCaption, "Import", "importing", dataProfilingService, dataProfilingManagerService)
        {

        }
    }
}
