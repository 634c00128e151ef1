/*
 * Pairs an object identified by ObjectTypeIdValue with one custom field value string; both are set
 * in the constructor and have private setters.
 */
using Brivitro.Shared.Enums;
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ValueOfCustomField
    {
        public ValueOfCustomField(ObjectTypeIdValue objectTypeIdValue, string value)
        {
            ObjectTypeIdValue = objectTypeIdValue;
            Value = value;
        }
        public ObjectTypeIdValue ObjectTypeIdValue { get; private set; }
        public string Value { get; private set; }
    }
}
