/*
 * Specializes the shared sample-data lookup form for the link action and adds nothing beyond its
 * constructor.
 */
namespace Brivitro.App.Forms.Lookups
{
    public class SampleDataForLinkLookupForm : SampleDataForLookupForm
    {
        /// <summary>
        /// Forwards the caption and both services unchanged, fixing the base's two verb arguments
        /// to "Link" and "linking".
        /// </summary>
        public SampleDataForLinkLookupForm(string parentWindowCaption, Brivitro.App.DataProfiling.Services.IDataProfilingService dataProfilingService,
            Brivitro.App.DataProfiling.Services.IDataProfilingManagerService dataProfilingManagerService)
            : base(parentWindowCaption, "Link", "linking", dataProfilingService, dataProfilingManagerService)
        {

        }
    }
}
