/*
 * Holds two switches that control instance query processing; both can still be changed after
 * construction.
 */
namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

public sealed class InstanceQueryProcessingOptions
{
    /// <summary>
    /// The one-argument form sets both switches to the same value.
    /// </summary>
    public InstanceQueryProcessingOptions(bool useWholeBrivitroClrAssembly)
    {
        UseBrivitroClrAssembly = useWholeBrivitroClrAssembly;
        UseDedicatedClrFunctions = useWholeBrivitroClrAssembly;
    }

    public InstanceQueryProcessingOptions(bool useBrivitroClrAssembly, bool useDedicatedClrFunctions)
    {
        UseBrivitroClrAssembly = useBrivitroClrAssembly;
        UseDedicatedClrFunctions = useDedicatedClrFunctions;
    }

    /// <summary>
    /// Returns a new instance on each call, with both switches off, so changing one caller's copy
    /// leaves later callers unaffected.
    /// </summary>
    public static InstanceQueryProcessingOptions Default => new InstanceQueryProcessingOptions(useWholeBrivitroClrAssembly: false);

    public bool UseBrivitroClrAssembly { get; set; }

    public bool UseDedicatedClrFunctions { get; set; }
}
