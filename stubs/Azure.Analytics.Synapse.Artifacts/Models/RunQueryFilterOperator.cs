// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a value of the run query filter's Operator.
using System;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public readonly struct RunQueryFilterOperator : IEquatable<RunQueryFilterOperator>
    {
        private readonly string _value;

        public RunQueryFilterOperator(string value)
        {
            _value = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Only EqualsValue is defined here, while the package also offers NotEquals, In and NotIn.
        /// </summary>
        public static RunQueryFilterOperator EqualsValue { get; } = new RunQueryFilterOperator("Equals");

        public bool Equals(RunQueryFilterOperator other) => string.Equals(_value, other._value, StringComparison.InvariantCultureIgnoreCase);

        public override bool Equals(object obj) => obj is RunQueryFilterOperator other && Equals(other);

        public override int GetHashCode() => _value?.GetHashCode() ?? 0;

        public override string ToString() => _value;
    }
}
