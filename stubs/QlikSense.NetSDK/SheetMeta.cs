// Stand-in for the QlikSense.NetSDK package: the title and description of a sheet.
namespace Qlik.Sense.Client
{
    public class SheetMeta
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
