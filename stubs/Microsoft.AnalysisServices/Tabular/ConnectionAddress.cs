// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the address part of structured connection details. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class ConnectionAddress
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string Url { get; set; }
        public string Path { get; set; }
        public string Account { get; set; }
        public string Domain { get; set; }
        public string Model { get; set; }
        public string Object { get; set; }
        public string View { get; set; }
        public string Resource { get; set; }
    }
}
