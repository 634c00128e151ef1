// Stand-in for the QlikSense.NetSDK package: a generic object of an app.
namespace Qlik.Engine
{
    public class GenericObject
    {
        public GenericObjectProperties Properties { get; set; }
    }
}
