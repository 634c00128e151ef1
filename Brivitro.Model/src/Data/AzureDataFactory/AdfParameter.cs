/*
 * Holds one data factory pipeline parameter's fields: its owner's database, schema and name, plus
 * position, data type, mode and description.
 */
namespace Brivitro.Model.Data.AzureDataFactory
{
    /// <summary>
    /// A parameter of a data factory pipeline.
    /// </summary>
    public class AdfParameter
    {
        public string DatabaseName { get; set; }
        public string ProcedureSchema { get; set; }
        public string ProcedureName { get; set; }
        public string Name { get; set; }
        public int? Position { get; set; }
        public string Datatype { get; set; }
        public string ParameterMode { get; set; }
        public string Description { get; set; }
    }
}
