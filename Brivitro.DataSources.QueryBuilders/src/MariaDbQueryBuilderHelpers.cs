/*
 * MariaDB dialect that keeps all MySQL behavior except regex tests, which use the REGEXP BINARY
 * operator. As in MySQL, a pattern already wrapped in single quotes is passed through; otherwise
 * its quotes are doubled and it is wrapped.
 */
namespace Brivitro.DataSources.QueryBuilders
{
    public class MariaDbQueryBuilderHelpers : MySqlQueryBuilderHelpers
    {
        public override string GetRegexFunction(string input, string regex)
        {
            return $"{input} REGEXP BINARY {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}";
        }

        public override string GetRegexNotFunction(string input, string regex)
        {
            return $"{input} NOT REGEXP BINARY {(regex.StartsWith('\'') && regex.EndsWith('\'') ? regex : $"'{regex.Replace("'", "''")}'")}";
        }
    }
}
