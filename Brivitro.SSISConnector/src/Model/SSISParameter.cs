/*
 * Turns one parsed package variable into a parameter record, setting every property from the
 * package, the variable and a caller-supplied position.
 */
namespace Brivitro.SSISConnector.Model
{
    public class SSISParameter
    {
        public string DatabaseName { get; set; }

        public string ReportName { get; set; }

        public string ReportGuid { get; set; }

        public string Name { get; set; }

        public int Position { get; set; }

        public string Datatype { get; set; }

        public string ParameterMode { get; set; }

        public SSISParameter(DtsxParser.Variable variable, DtsxParser.Package package, int variablePostition)
        {
            // The package name goes into database, report and GUID alike, so records from one
            // package differ only by Name and Position.
            this.DatabaseName = package.Name;
            this.ReportName = package.Name;
            this.ReportGuid = package.Name;
            this.Name = variable.Name;
            this.Position = variablePostition;
            // No datatype is taken from the variable, and the mode starts as the fixed text
            // VARIABLE.
            this.Datatype = null;
            this.ParameterMode = "VARIABLE";
        }
    }
}
