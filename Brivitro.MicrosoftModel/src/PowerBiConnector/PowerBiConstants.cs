namespace Brivitro.PowerBiConnector
{
    public static class PowerBiConstants
    {
        /// <summary>
        /// Where the lineage of a dataset table comes from: its data source, or a dataflow.
        /// </summary>
        public enum LineageType
        {
            FromSource,
            Dataflow
        }
    }
}
