// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a value of the run query filter's Operand.
using System;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public readonly struct RunQueryFilterOperand : IEquatable<RunQueryFilterOperand>
    {
        private readonly string _value;

        public RunQueryFilterOperand(string value)
        {
            _value = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Only Status is defined here, while the package also offers operands such as
        /// PipelineName, RunStart and RunEnd.
        /// </summary>
        public static RunQueryFilterOperand Status { get; } = new RunQueryFilterOperand("Status");

        public bool Equals(RunQueryFilterOperand other) => string.Equals(_value, other._value, StringComparison.InvariantCultureIgnoreCase);

        public override bool Equals(object obj) => obj is RunQueryFilterOperand other && Equals(other);

        public override int GetHashCode() => _value?.GetHashCode() ?? 0;

        public override string ToString() => _value;
    }
}
