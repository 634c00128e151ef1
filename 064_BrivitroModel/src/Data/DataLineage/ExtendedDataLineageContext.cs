namespace Brivitro.Model.Data.DataLineage
{
    public class ExtendedDataLineageContext
    {
    }
}
