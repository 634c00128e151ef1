// Stand-in for the QlikSense.NetSDK package: a sheet of an app.
namespace Qlik.Sense.Client
{
    public interface ISheet
    {
        string Id { get; }
    }
}
