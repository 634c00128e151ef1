using System.Collections.Generic;

namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// Where a cloud storage object lives (host, path), read from its address.
    /// </summary>
    public interface ICloudStorageConnectionDetails
    {
        string Host { get; }
        string Path { get; }
        Dictionary<string, string> GetProperties();
        bool SetFromUri(string uri);
    }
}
