// Stand-in for the QlikSense.NetSDK package: an item of a data connection's folder.
namespace Qlik.Engine
{
    public class FolderItem
    {
        public string Name { get; set; }
    }
}
