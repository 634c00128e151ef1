// Stand-in for the QlikSense.NetSDK package: a width and height in cells.
namespace Qlik.Engine
{
    public class Size
    {
        public int cx { get; set; }
        public int cy { get; set; }
    }
}
