/*
 * Splits pasted tab-separated text into rows of fields with the VisualBasic TextFieldParser,
 * honouring double-quoted fields, and returns the rows in input order. Any line the parser rejects
 * becomes a BulkImportException that carries the line's text.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace Brivitro.App.Helpers.BulkImport
{
    public static class BulkImportHelper
    {
        public static List<string[]> ParseBulkData(string bulkData)
        {
            List<string[]> fieldsPerLine = new List<string[]>();
            using (TextFieldParser tfp = new TextFieldParser(new StringReader(bulkData)))
            {
                tfp.TextFieldType = FieldType.Delimited;
                // Quoted fields may hold tabs and line breaks without splitting the field.
                tfp.HasFieldsEnclosedInQuotes = true;
                tfp.SetDelimiters("\t");
                while (!tfp.EndOfData)
                {
                    try
                    {
                        var line = tfp.ReadFields();
                        fieldsPerLine.Add(line);
                    }
                    catch (MalformedLineException ex)
                    {
                        // A quote in the failing line usually means bad quote escaping, so the
                        // user gets a rule with an example instead of the parser's own exception.
                        if (tfp.ErrorLine.Contains('\"'))
                        {
                            throw new BulkImportException("Error while parsing line: " + tfp.ErrorLine,
                                                           "Fields that contain double-quote (\") should be enclosed by a pair of double-quotes, and double-quote in text should be escaped by another one (e.g. [\"Field \"\" value\"] will be parsed as [Field \" value])");
                        }

                        // Other malformed lines wrap the parser exception so its detail is kept.
                        throw new BulkImportException("Error while parsing line: " + tfp.ErrorLine, ex);
                    }
                }
            }
            return fieldsPerLine;
        }
    }
}
