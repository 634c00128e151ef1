namespace Brivitro.Model.Data.Interfaces
{
    public interface IEnabledable
    {
    }
}
