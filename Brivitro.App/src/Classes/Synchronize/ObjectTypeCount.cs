/*
 * Pairs an object type with a number in a plain value holder whose constructor sets both
 * properties.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize
{
    public class ObjectTypeCount
    {
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
        public int Counter { get; set; }

        public ObjectTypeCount(SharedObjectTypeEnum.ObjectType objectType, int counter)
        {
            ObjectType = objectType;
            Counter = counter;
        }
    }
}
