namespace Brivitro.App.Tools.URLProtocol
{
    /// <summary>
    /// The segments of a Brivitro Desktop link as they were written, kept so an error message can
    /// name what could not be read.
    /// </summary>
    public class UrlProtocolRawData
    {
        public string RawRepository { get; set; }

        public string RawContainerClass { get; set; }

        public string RawContainerId { get; set; }

        public string RawObjectType { get; set; }

        public string RawObjectId { get; set; }
    }
}
