using System.Collections.Generic;
using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// A pipeline with everything read for it: source and destination, the source objects it reads,
    /// its transformation script and the mappings of its event types.
    /// </summary>
    public class HevoPipeline : HevoPipelineInfo
    {
        public HevoConnector Source { get; set; }
        public HevoConnector Destination { get; set; }
        public List<string> InputObjects { get; set; }
        public string TransformationScript { get; set; }
        public List<HevoMapping> Mappings { get; set; }

        public HevoPipeline(RawHevoPipeline rawPipeline) : base(rawPipeline)
        {
            Source = rawPipeline.Source == null ? null : new HevoConnector(rawPipeline.Source);
            Destination = rawPipeline.Destination == null ? null : new HevoConnector(rawPipeline.Destination);
        }
    }
}
