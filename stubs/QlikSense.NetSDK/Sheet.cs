// Stand-in for the QlikSense.NetSDK package: a sheet of an app with its layout.
namespace Qlik.Sense.Client
{
    public class Sheet : ISheet
    {
        public string Id { get; set; }
        public SheetLayout Layout { get; set; }
    }
}
