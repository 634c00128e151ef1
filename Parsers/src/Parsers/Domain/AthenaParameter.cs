/*
 * Describes a named, typed parameter whose child parameters form a tree; the child list starts as
 * an empty list.
 */
using System.Collections.Generic;

namespace Parsers.Domain
{
    public class AthenaParameter
    {
        public string Name { get; set; }
        public string DataType { get; set; }

        public List<AthenaParameter> NestedParameters { get; set; }

        public AthenaParameter()
        {
            NestedParameters = new List<AthenaParameter>();
        }
    }
}
