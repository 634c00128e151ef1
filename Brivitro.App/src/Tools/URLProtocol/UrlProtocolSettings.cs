/*
 * Constants shared by the URL-protocol code: the link prefix, the named-pipe name and a test
 * argument.
 */
namespace Brivitro.App.Tools.URLProtocol;

public static class UrlProtocolSettings
{
    public const string PROTOCOL_PREFIX = "brivitrodesktop://";
    public const string PIPE_NAME = "brivitro.url.protocol.pipename";
    public const string PROTOCOL_TEST_ARGUMENT = "ProtocolTest";
}
