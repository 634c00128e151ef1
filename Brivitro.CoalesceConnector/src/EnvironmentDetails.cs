using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    /// <summary>
    /// One deployment environment; ConnectionAccount is the warehouse account the environment runs on.
    /// </summary>
    public class EnvironmentDetails
    {
        public string Name { get; set; }
        public string ConnectionAccount { get; set; }
    }
}
