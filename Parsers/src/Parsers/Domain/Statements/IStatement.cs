/*
 * One parsed statement, exposing its source Position and its Body text.
 */
namespace Parsers.Domain.Statements
{
    public interface IStatement
    {
        public Position Position { get; }
        public string Body { get; }
    }
}
