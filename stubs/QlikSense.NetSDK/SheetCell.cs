// Stand-in for the QlikSense.NetSDK package: a cell (visualization) placed on a sheet.
namespace Qlik.Sense.Client
{
    public class SheetCell
    {
        public string Name { get; set; }
    }
}
