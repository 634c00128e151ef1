/*
 * Pairs a table name with a column name, stored as the base's first and second values
 * respectively.
 */
using Brivitro.Data.Base.Commands.Results.Base;

namespace Brivitro.Data.Base.Commands.Results;

public class TableNameColumnName : TwoValuesResultBase<string, string>
{
    public string TableName
    {
        get => FirstValue;
        set => FirstValue = value;
    }

    public string ColumnName
    {
        get => SecondValue;
        set => SecondValue = value;
    }
}
