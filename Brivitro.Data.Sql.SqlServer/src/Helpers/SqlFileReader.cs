/*
 * Builds one query text by appending the contents of embedded .sql resources, then filling
 * placeholders; every call returns the same reader, so calls chain and end with GetQuery.
 */
using System;
using System.Text;
using Brivitro.Shared.Tools;

namespace Brivitro.Data.Sql.SqlServer.Helpers;

public class SqlFileReader
{
    private readonly StringBuilder queryInternal;
    private readonly string sqlFilesPath = "SqlFiles.";

    public SqlFileReader()
    {
        queryInternal = new StringBuilder();
    }

    public SqlFileReader ReadSqlFile(string fileName)
    {
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return this;
        }

        // The check is case-sensitive, so a name ending in ".SQL" is rejected.
        if (!fileName.EndsWith(".sql"))
        {
            throw new ArgumentException("scripts should ends with .sql", nameof(fileName));
        }

        queryInternal.Append(SQLFileReader.GetSqlFileContent(typeof(SqlFileReader).Assembly, sqlFilesPath + fileName));

        return this;
    }

    public SqlFileReader ReplaceCustomParameter(string paramName, string value)
    {
        // Only text read so far is changed: paramName "Top" replaces every
        // "{@CUSTOM_PARAMETER_Top}", so read all files first.
        queryInternal.Replace("{@CUSTOM_PARAMETER_" + paramName + "}", value);
        return this;
    }

    public string GetQuery()
    {
        return queryInternal.ToString();
    }
}
