namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForPowerBiReportsAndDatasets
    {
    }
}
