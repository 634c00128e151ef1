/*
 * Builds one ObjectModel per worksheet through ExcelDataReader. The reader walks every sheet with
 * NextResult, takes each sheet's first row as column names, then samples up to ROWS_TO_SAMPLE rows
 * and merges each cell's CLR type per column. Empty cells only mark a column nullable. All models
 * are collected into a list before the reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.Shared.Enums;
using ExcelDataReader;

namespace Brivitro.App.Import.DataLake.Processing
{
    /// <summary>
    /// Reads a workbook (xlsx, xlsb, xls): one structure per sheet, named after the sheet. The
    /// sheet's first row names the columns; a column's type is that of its values in the rows
    /// below (the first rows only), "string" when they differ.
    /// </summary>
    public class ExcelImport : DataLakeImportBase, IStreamableDataLakeImport
    {
        private const int ROWS_TO_SAMPLE = 1000;

        public ExcelImport(SharedObjectTypeEnum.ObjectType objectType) : base(objectType)
        {
        }

        public override DataLakeTypeEnum.DataLakeType DataLakeType => DataLakeTypeEnum.DataLakeType.EXCEL;

        protected override IEnumerable<ObjectModel> GetObjectsFromFile(FileInfo file)
        {
            using var stream = file.OpenRead();
            // GetObjectsFromStream returns a list that is already built, so the models are
            // complete before the using closes the stream.
            return GetObjectsFromStream(stream).ToList();
        }

        public IEnumerable<ObjectModel> GetObjectsFromStream(Stream stream)
        {
            // The reader needs to seek; a network stream is copied to memory first.
            Stream seekable = stream.CanSeek ? stream : CopyToMemory(stream);
            var models = new List<ObjectModel>();
            using (var reader = ExcelReaderFactory.CreateReader(seekable))
            {
                do
                {
                    // reader.Name is the current sheet's name. A sheet with no rows still adds a
                    // model, with no fields.
                    var model = NewModel(reader.Name);
                    if (reader.Read())
                    {
                        // The width of the header row sets the number of columns; cells to its
                        // right in later rows are ignored.
                        var names = Enumerable.Range(0, reader.FieldCount)
                            .Select(i => reader.GetValue(i)?.ToString())
                            .ToList();
                        var types = new Type[names.Count];
                        var nullable = new bool[names.Count];
                        int rows = 0;
                        while (rows < ROWS_TO_SAMPLE && reader.Read())
                        {
                            for (int i = 0; i < names.Count && i < reader.FieldCount; i++)
                            {
                                // GetFieldType reports the CLR type of the cell in the current
                                // row, and null is taken as an empty cell.
                                Type type = reader.GetFieldType(i);
                                if (type == null)
                                {
                                    nullable[i] = true;
                                    continue;
                                }
                                // The first type seen is kept. A different type in a later row
                                // turns the column into string, so double in one row and bool in
                                // another gives string.
                                types[i] = types[i] == null || types[i] == type ? type : typeof(string);
                            }
                            rows++;
                        }

                        for (int i = 0; i < names.Count; i++)
                        {
                            // Trailing empty header cells end the columns.
                            if (string.IsNullOrWhiteSpace(names[i]) && names.Skip(i).All(string.IsNullOrWhiteSpace))
                                break;
                            // A blank header cell that comes before a later named one gets a
                            // positional name such as "Column2".
                            string name = string.IsNullOrWhiteSpace(names[i]) ? $"Column{i + 1}" : names[i].Trim();
                            // The CLR type name is stored in lower case, so double gives "double".
                            // A column with no typed cells becomes "string".
                            model.Fields.Add(new FieldModel(name, (types[i] ?? typeof(string)).Name.ToLowerInvariant()) { Nullable = nullable[i] });
                        }
                    }
                    models.Add(model);
                }
                while (reader.NextResult());
            }
            return models;
        }

        private static Stream CopyToMemory(Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            // The position is reset so that the reader starts at the first byte of the copy.
            memory.Position = 0;
            return memory;
        }
    }
}
