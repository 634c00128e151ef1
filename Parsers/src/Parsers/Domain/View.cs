/*
 * Describes a view with its name parts, body text, parsed Query and a Subtype that starts as
 * "VIEW". Name, Schema and Database store empty when set to null, but read null until first set.
 * FullName prefers a value set explicitly and otherwise builds one from the parts.
 */
using Parsers.Domain.Statements;
using Parsers.Extensions;

namespace Parsers.Domain
{
    public class View
    {
        private string _name;
        private string _schema;
        private string _database;
        private string _fullName;

        public string Name
        {
            get { return _name; }
            set { _name = value ?? string.Empty; }
        }

        public string Schema
        {
            get { return _schema; }
            set { _schema = value ?? string.Empty; }
        }

        public string Database
        {
            get { return _database; }
            set { _database = value ?? string.Empty; }
        }

        public string FullName
        {
            get
            {
                // A value set through the internal setter wins; otherwise the name is built from
                // the parts. Example: Schema "s" and Name "v" give "s.v".
                if (_fullName is not null)
                    return _fullName;
                
                //otherwise return something.
                if (Schema.IsNotNullOrEmpty()) return Schema + "." + Name;
                // ReSharper disable once ConvertIfStatementToReturnStatement
                if (Database.IsNotNullOrEmpty()) return $"{Database}.{Schema}.{Name}";
                // Falls back to the bare Name, which reads null if it was never assigned.
                return Name;
            }
            internal set { _fullName = value; }
        }
        public string Body { get; set; }

        public Query Query { get; set; }
        public string Subtype { get; set; }

        public View()
        {
            Subtype = "VIEW";
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}
