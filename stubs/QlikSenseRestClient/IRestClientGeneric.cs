// Stand-in for the QlikSenseRestClient package: a REST client that reads JSON into objects.
namespace Qlik.Sense.RestClient
{
    public interface IRestClientGeneric
    {
        T Get<T>(string endpoint);
    }
}
