// Stand-in for the QlikSense.NetSDK package: how a field keys its table.
namespace Qlik.Engine
{
    public enum KeyType
    {
        NOT_KEY,
        ANY_KEY,
        PRIMARY_KEY,
        PERFECT_KEY
    }
}
