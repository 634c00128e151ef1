using System.Data.Common;
using System.Text.RegularExpressions;

namespace Brivitro.Model.Data.Redshift
{
    public class RedshiftCopyObject
    {
        /// <summary>
        /// The target table (schema.table or table) and the source location ('s3://...') of a COPY
        /// statement; names may be double-quoted.
        /// </summary>
        private static readonly Regex CopyStatement = new Regex(
            @"^\s*COPY\s+(?:(?<schema>""[^""]+""|[^\s.(""]+)\s*\.\s*)?(?<table>""[^""]+""|[^\s.(""]+).*?\bFROM\s+'(?<location>[^']*)'",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public RedshiftCopyObject()
        {
        }

        /// <summary>
        /// A row of the COPY history (script and external_id); the table, schema and location are
        /// read from the statement.
        /// </summary>
        public RedshiftCopyObject(DbDataReader reader)
        {
            Script = reader["script"] as string;
            ExternalId = System.Convert.ToString(reader["external_id"]);
            var match = CopyStatement.Match(Script ?? string.Empty);
            if (match.Success)
            {
                Schema = match.Groups["schema"].Success ? match.Groups["schema"].Value.Trim('"') : null;
                Table = match.Groups["table"].Value.Trim('"');
                Location = match.Groups["location"].Value;
            }
        }

        public string Table { get; set; }
        public string Schema { get; set; }
        public string Script { get; set; }
        public string Location { get; set; }
        public string ExternalId { get; set; }
    }
}
