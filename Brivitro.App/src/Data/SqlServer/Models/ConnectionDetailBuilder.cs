using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.LinkedSources;

namespace Brivitro.App.Data.SqlServer.Models
{
    /// <summary>
    /// Builds the connection details of a linked source from the current row of a reader: each
    /// added pair names the label a detail is shown under and the column its value is read from.
    /// Details come out in the order they were added; a column that is null or empty in the row
    /// gives no detail.
    /// </summary>
    public class ConnectionDetailBuilder
    {
        private readonly DbDataReader reader;
        private readonly List<(string Label, string Column)> details = new();

        public ConnectionDetailBuilder(DbDataReader reader)
        {
            this.reader = reader;
        }

        public ConnectionDetailBuilder Add(string label, string column)
        {
            details.Add((label, column));
            return this;
        }

        public IList<IConnectionDetailRow> Build()
        {
            var rows = new List<IConnectionDetailRow>();
            foreach (var (label, column) in details)
            {
                var value = reader[column];
                if (value == null || value == DBNull.Value)
                {
                    continue;
                }

                var text = Convert.ToString(value);
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                rows.Add(new ConnectionDetailRow { Property = label, Value = text });
            }

            return rows;
        }
    }
}
