using System;

namespace Brivitro.App.Drivers.ODBC.ValueObjects
{
    /// <summary>
    /// The metadata queries an ODBC driver definition runs against its source, one per kind of
    /// object; a query left empty reads nothing of that kind.
    /// </summary>
    public class DriverQueries : ICloneable
    {
        public string GetTablesQuery { get; set; }

        public string GetViewsQuery { get; set; }

        public string GetProceduresQuery { get; set; }

        public string GetFunctionsQuery { get; set; }

        public string CountTablesQuery { get; set; }

        public string CountViewsQuery { get; set; }

        public string CountProceduresQuery { get; set; }

        public string CountFunctionsQuery { get; set; }

        public string ColumnsQuery { get; set; }

        public string RelationsQuery { get; set; }

        public string UniqueConstraintsQuery { get; set; }

        public string TriggersQuery { get; set; }

        public string ParametersQuery { get; set; }

        public string DependenciesQuery { get; set; }

        /// <summary>
        /// A copy with the same query texts.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
