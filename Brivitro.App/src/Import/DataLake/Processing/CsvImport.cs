/*
 * Infers a column list for a delimited text file. The whole stream is read into a string, the
 * first line picks the delimiter through GetDelimiter, and a TextFieldParser then reads the header
 * and up to ROWS_TO_SAMPLE data rows. Each non-empty value is classified by GetDataType and folded
 * into its column's type with Widen. An empty or missing value only marks the column nullable. The
 * result is always a single ObjectModel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.Import.DataLake.Processing.CsvSupport;
using Brivitro.Shared.Enums;
using Microsoft.VisualBasic.FileIO;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads a delimited text file (quoted fields allowed) whose first line names the columns. The delimiter is the one of
    /// CsvDelimiterEnum that occurs most often in that line (a comma when none does). Each
    /// column's type is the narrowest that fits its values in the first rows: Bool, Int, Float,
    /// DateTime, else String; a column with no values is Null.
    /// </summary>
    public class CsvImport : DataLakeImportBase, IStreamableDataLakeImport
    {
        /// <summary>
        /// Rows after the first 1000 parsed data rows are never looked at, so a column whose first
        /// value of another kind comes later keeps the narrower type.
        /// </summary>
        private const int ROWS_TO_SAMPLE = 1000;

        public CsvImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.CSV;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            using var stream = file.OpenRead();
            // GetObjectsFromStream is an iterator that does no work until it is enumerated; ToList
            // runs it while the using still holds the stream open.
            return GetObjectsFromStream(stream).ToList();
        }

        public IEnumerable<ObjectModel> GetObjectsFromStream(Stream stream)
        {
            using var streamReader = new StreamReader(stream);
            string text = streamReader.ReadToEnd();
            // The same text feeds both the delimiter guess and the parser, so the stream is read
            // only once.
            string firstLine = text.Split('\n').FirstOrDefault() ?? string.Empty;

            var model = NewModel();
            using (var parser = new TextFieldParser(new StringReader(text)))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(GetDelimiter(firstLine));
                parser.HasFieldsEnclosedInQuotes = true;

                // An empty input gives no header, and the model is returned with no fields.
                string[] header = parser.EndOfData ? null : parser.ReadFields();
                if (header == null)
                {
                    yield return model;
                    yield break;
                }

                // Both arrays are indexed by header position, so values beyond the header's width
                // in a data row are ignored.
                var types = new CsvDataType[header.Length];
                var nullable = new bool[header.Length];
                int rows = 0;
                // The rows counter counts only rows that parsed, so a malformed line does not use
                // up the sample.
                while (rows < ROWS_TO_SAMPLE && !parser.EndOfData)
                {
                    string[] values;
                    try
                    {
                        values = parser.ReadFields();
                    }
                    catch (MalformedLineException)
                    {
                        // A malformed line is skipped; the other lines still give the types.
                        continue;
                    }
                    if (values == null)
                        continue;

                    for (int i = 0; i < header.Length; i++)
                    {
                        // A row shorter than the header leaves its last columns null, which marks
                        // them nullable just as an empty field does.
                        string value = i < values.Length ? values[i] : null;
                        if (string.IsNullOrEmpty(value))
                        {
                            nullable[i] = true;
                            continue;
                        }
                        // For a column with the values "3", "4.5" and "abc", the first value gives
                        // Int, then Widen(Int, Float) gives Float, then Widen(Float, String) gives
                        // String.
                        types[i] = Widen(types[i], GetDataType(value));
                    }
                    rows++;
                }

                for (int i = 0; i < header.Length; i++)
                {
                    // A blank header cell becomes a positional name, so the third column gets
                    // "Column3". Duplicate names are kept as they are.
                    string name = string.IsNullOrWhiteSpace(header[i]) ? $"Column{i + 1}" : header[i].Trim();
                    // The stored type is the enum name in lower case, for example "float".
                    model.Fields.Add(new FieldModel(name, types[i].ToString().ToLowerInvariant()) { Nullable = nullable[i] });
                }
            }
            yield return model;
        }

        private static string GetDelimiter(string firstLine)
        {
            // Counts each candidate's occurrences in the header line as the number of split parts
            // minus one, so "a;b;c" gives 2 for ";". Candidates that never occur drop out.
            // OrderByDescending is stable, so on a tie the candidate earlier in the enum wins.
            return Enum.GetValues(typeof(CsvDelimiterEnum.CsvDelimiter)).Cast<CsvDelimiterEnum.CsvDelimiter>()
                .Select(x => CsvDelimiterEnum.GetValue(x))
                .Where(x => !string.IsNullOrEmpty(x))
                .Select(x => (Delimiter: x, Count: firstLine.Split(x).Length - 1))
                .Where(x => x.Count > 0)
                .OrderByDescending(x => x.Count)
                .Select(x => x.Delimiter)
                .FirstOrDefault() ?? ",";
        }

        private static CsvDataType GetDataType(string value)
        {
            // The order matters. "1" parses as a long before it can reach double. "1e5" fails long
            // but passes the Float style, so it is Float. An integer too big for long also ends up
            // Float.
            if (bool.TryParse(value, out _))
                return CsvDataType.Bool;
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                return CsvDataType.Int;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                return CsvDataType.Float;
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return CsvDataType.DateTime;
            return CsvDataType.String;
        }

        /// <summary>
        /// The type that holds values of both: Int and Float give Float, any other mix String.
        /// </summary>
        private static CsvDataType Widen(CsvDataType current, CsvDataType next)
        {
            // A current type of Null means no value has been seen yet, so the first value's type
            // is taken as is. Once a column is String it stays String, because every later case
            // returns String.
            if (current == CsvDataType.Null || current == next)
                return next;
            if ((current == CsvDataType.Int && next == CsvDataType.Float) || (current == CsvDataType.Float && next == CsvDataType.Int))
                return CsvDataType.Float;
            return CsvDataType.String;
        }
    }
}
