/*
 * Represents a variable identity as a namespace and a name, either parsed from a "Namespace::Name"
 * string or given directly. Equals, GetHashCode and the == and != operators all compare the two
 * strings by value, so equal instances hash alike and can be used as dictionary keys.
 */
using System;

namespace Brivitro.SSISConnector.DtsxParser.Shared
{
    public class VariableName
    {
        public string Name { get; private set; }
        public string Namespace { get; private set; }

        /// <summary>
        /// Overwrites both properties. Input must contain exactly one "::": "User::Count" gives
        /// Namespace "User" and Name "Count", while "A::B::C" splits into three parts and throws.
        /// Empty halves such as "::x" are accepted.
        /// </summary>
        public void Init(string fullVariableName)
        {
            string[] splittedVariableParts = fullVariableName.Split(new[] { "::" }, StringSplitOptions.None);
            if (splittedVariableParts.Length != 2)
            {
                throw new ArgumentException("Wrong variable name format. Should be Namespace::Name");
            }
            Namespace = splittedVariableParts[0];
            Name = splittedVariableParts[1];
        }

        /// <summary>
        /// Leaves both properties null until Init is called.
        /// </summary>
        public VariableName() { }

        public VariableName(string variableNamespace, string name)
        {
            Name = name;
            Namespace = variableNamespace;
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }

            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            var otherVariableName = obj as VariableName;
            // Any object that is not a VariableName becomes null here, so the typed overload
            // returns false.
            return Equals(otherVariableName);
        }

        public bool Equals(VariableName variableName)
        {
            // The comparison is ordinal and case-sensitive, and two null parts count as equal.
            return variableName != null && string.Equals(Name, variableName.Name) && string.Equals(Namespace, variableName.Namespace);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Null parts hash to 0. Unchecked lets overflow wrap instead of throwing.
                return (13 * 7
                        + (Name != null ? Name.GetHashCode() : 0)) * 7
                       + (Namespace != null ? Namespace.GetHashCode() : 0);
            }
        }

        public static bool operator ==(VariableName variableNameA, VariableName variableNameB)
        {
            // same reference test
            if (Object.ReferenceEquals(variableNameA, variableNameB))
            {
                return true;
            }

            // check if variableNameA is null
            if (Object.ReferenceEquals(variableNameA, null))
            {
                return false;
            }

            // use Equals to compare by value (variableNameB can be null)
            return variableNameA.Equals(variableNameB);
        }

        public static bool operator !=(VariableName variableNameA, VariableName variableNameB)
        {
            // Negates == so null handling stays the same.
            return !(variableNameA == variableNameB);
        }
    }
}
