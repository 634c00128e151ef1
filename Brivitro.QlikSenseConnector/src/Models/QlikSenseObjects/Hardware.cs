/*
 * Maps hardware data by property name, as no JSON names are set.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Hardware
{
    public int LogicalCores { get; set; }
    public long TotalMemory { get; set; }
}
