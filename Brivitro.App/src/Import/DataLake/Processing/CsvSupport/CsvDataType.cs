/*
 * Value kinds for CSV data, with Null as the first member and so the default.
 */
using System;

namespace Brivitro.App.Import.DataLake.Processing.CsvSupport
{
    public enum CsvDataType
    {
        Null,
        Bool,
        Int,
        Float,
        DateTime,
        String
    }
}
