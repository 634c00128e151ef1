/*
 * Holds a select's columns, tables and derived-table queries keyed by string. The three readonly
 * fields keep the references given to the constructor, and the collections themselves stay
 * mutable.
 */
using Parsers.Domain;
using System.Collections.Generic;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres
{
    internal class SelectStaticData
    {
        internal readonly List<Column> Columns;
        internal readonly List<Table> Tables;
        internal readonly Dictionary<string, Query> DerivedTables;
        public SelectStaticData(List<Column> columns, List<Table> tables, Dictionary<string, Query> derivedTables)
        {
            Columns = columns;
            Tables = tables;
            DerivedTables = derivedTables;
        }
    }
}
