/*
 * Holds URL-protocol launch arguments, set from a raw string or an object, and reset by Clear.
 */
namespace Brivitro.App.Tools.URLProtocol
{
    public interface IUrlProtocolArgsService
    {
        bool UrlProtocolArgsSet { get; }
        bool ShouldConnectToRepository();
        UrlProtocolArgs GetUrlProtocolArgs();
        void SetUrlProtocolArgs(string args);
        void SetUrlProtocolArgs(UrlProtocolArgs args);
        void Clear();
    }
}
