/*
 * Specializes the shared sample-data lookup form for the create action and adds nothing beyond its
 * constructor.
 */
namespace Brivitro.App.Forms.Lookups
{
    public class SampleDataForCreateLookupForm : SampleDataForLookupForm
    {
        /// <summary>
        /// Forwards the caption and both services unchanged, fixing the base's two verb arguments
        /// to "Create" and "creating".
        /// </summary>
        public SampleDataForCreateLookupForm(string parentWindowCaption, Brivitro.App.DataProfiling.Services.IDataProfilingService dataProfilingService,
            Brivitro.App.DataProfiling.Services.IDataProfilingManagerService dataProfilingManagerService)
            : base(parentWindowCaption, "Create", "creating", dataProfilingService, dataProfilingManagerService)
        {

        }
    }
}
