using System.Linq;
using Parsers.Domain;
using Parsers.Exceptions;
using Xunit;

namespace Parsers.Tests;

public class SqlInterpreterTests
{
    [Fact]
    public void SyntaxErrorIsReportedWithItsLine()
    {
        var interpreter = new SqlInterpreter("SELECT a FROM t\nSELECT * FROM WHERE", null, SqlLanguage.TSql);

        interpreter.GetStatements().ToList();

        Assert.NotEmpty(interpreter.GetErrors());
        Assert.All(interpreter.GetErrors(), error => Assert.Equal(2, error.Line));
    }

    [Fact]
    public void DialectWithoutInterpreterIsRefused()
    {
        Assert.Throws<UnknownSqlDialectException>(() => new SqlInterpreter("SELECT 1", null, SqlLanguage.Redshift));
    }
}
