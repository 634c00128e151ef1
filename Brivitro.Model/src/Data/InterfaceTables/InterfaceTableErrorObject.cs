using System.Collections.Generic;
using System.Text.Json;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.InterfaceTables
{
    /// <summary>
    /// One error found in a row of an interface (import) table.
    /// </summary>
    public class InterfaceTableErrorObject : IInitializable
    {
        public string TableName { get; set; }
        public int? RowId { get; set; }
        /// <summary>
        /// The error text; for some tables a JSON array holding several error texts.
        /// </summary>
        public string Errors { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        /// <summary>
        /// When Errors holds a JSON array of texts, one error per text (with this row's table and
        /// row id); otherwise this error alone.
        /// </summary>
        public IEnumerable<InterfaceTableErrorObject> GetJsonErrors()
        {
            List<string> messages = null;
            if (!string.IsNullOrWhiteSpace(Errors) && Errors.TrimStart().StartsWith("["))
            {
                try
                {
                    messages = JsonSerializer.Deserialize<List<string>>(Errors);
                }
                catch (JsonException)
                {
                    messages = null;
                }
            }

            if (messages == null)
            {
                return new[] { this };
            }

            List<InterfaceTableErrorObject> errors = new List<InterfaceTableErrorObject>();
            foreach (string message in messages)
            {
                errors.Add(new InterfaceTableErrorObject { TableName = TableName, RowId = RowId, Errors = message });
            }
            return errors;
        }
    }
}
