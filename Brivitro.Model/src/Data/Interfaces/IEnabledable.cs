namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An item that can be switched off without being removed.
    /// </summary>
    public interface IEnabledable
    {
        bool IsEnabled { get; set; }
    }
}
