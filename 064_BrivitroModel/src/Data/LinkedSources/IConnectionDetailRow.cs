namespace Brivitro.Model.Data.LinkedSources
{
    public interface IConnectionDetailRow
    {
    }
}
