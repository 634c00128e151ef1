/*
 * Flattens a raw pipeline from the API into its id, status and the names of its source and
 * destination.
 */
using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// Basic information of a pipeline, as listed by <see cref="ApiManager.HevoApiCaller.GetAllPipelines"/>.
    /// </summary>
    public class HevoPipelineInfo
    {
        public int Id { get; set; }
        public string Status { get; set; }
        public string SourceName { get; set; }
        public string DestinationName { get; set; }

        public HevoPipelineInfo(RawHevoPipeline rawPipeline)
        {
            Id = rawPipeline.Id;
            Status = rawPipeline.Status;
            // A pipeline without a source or destination gets a null name instead of throwing.
            SourceName = rawPipeline.Source?.Name;
            DestinationName = rawPipeline.Destination?.Name;
        }
    }
}
