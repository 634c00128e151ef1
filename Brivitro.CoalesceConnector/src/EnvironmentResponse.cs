/*
 * Wraps a list of EnvironmentDetails in a single Data property.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Brivitro.CoalesceConnector
{
    public class EnvironmentResponse
    {
        public List<EnvironmentDetails> Data { get; set; }
    }
}
