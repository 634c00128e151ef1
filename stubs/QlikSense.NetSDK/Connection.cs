// Stand-in for the QlikSense.NetSDK package: a data connection of an app.
namespace Qlik.Engine
{
    public class Connection
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ConnectionString { get; set; }
        public string Type { get; set; }
    }
}
