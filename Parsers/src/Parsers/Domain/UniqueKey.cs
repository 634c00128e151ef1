/*
 * A named unique constraint with its column names. Name never reads as null, and setting it to
 * null stores empty.
 */
using System.Collections.Generic;

namespace Parsers.Domain
{
    public class UniqueKey
    {
        private string name { get; set; }

        public string Name
        {
            get => name ?? string.Empty;
            set => name = value ?? string.Empty;
        }

        public List<string> Columns { get; set; }

        internal UniqueKey()
        {
            Columns = new List<string>();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
