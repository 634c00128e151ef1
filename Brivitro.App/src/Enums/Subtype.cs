using Brivitro.Shared.Enums;

namespace Brivitro.App.Enums
{
    /// <summary>
    /// One subtype of an object type as a chooser lists it.
    /// </summary>
    public class Subtype
    {
        public Subtype(SharedObjectTypeEnum.ObjectType type, SharedObjectSubtypeEnum.ObjectSubtype value)
        {
            Type = type;
            Value = value;
        }

        public SharedObjectTypeEnum.ObjectType Type { get; }

        public SharedObjectSubtypeEnum.ObjectSubtype Value { get; }

        /// <summary>
        /// The subtype's name as shown to the user.
        /// </summary>
        public string DisplayName => SharedObjectSubtypeEnum.TypeToStringForSingle(Type, Value);

        public override string ToString() => DisplayName;
    }
}
