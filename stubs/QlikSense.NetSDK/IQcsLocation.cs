// Stand-in for the QlikSense.NetSDK package: a Qlik Cloud location.
namespace Qlik.Engine
{
    public interface IQcsLocation : ILocation
    {
        void AsApiKey(string apiKey);
    }
}
