namespace Brivitro.Tracking.Interfaces
{
    /// <summary>
    /// What an import event tells about the connection it runs on.
    /// </summary>
    public interface ITrackingConnectionParameters
    {
        string DatabaseType { get; set; }
        string ConnectionType { get; set; }
        bool? UseSsh { get; set; }
    }
}
