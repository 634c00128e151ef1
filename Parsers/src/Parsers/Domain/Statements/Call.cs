/*
 * Records a CALL: the target identifier, its arguments as Parameter objects, and the statement's
 * position and text. Only Parameters can change after construction, and only from inside the
 * assembly.
 */
namespace Parsers.Domain.Statements
{
    public class Call : IStatement
    {
        public Position Position { get; }
        public string Body { get; }
        public ObjectIdentifier ObjectIdentifier { get; }

        public Parameter[] Parameters { get; internal set; }

        public Call(ObjectIdentifier objectIdentifier, Parameter[] parameters, Position position, string body)
        {
            ObjectIdentifier = objectIdentifier;
            Parameters = parameters;
            Position = position;
            Body = body;
        }

        public override string ToString()
        {
            return $"CALL {ObjectIdentifier} ; {Position}";
        }
    }
}
