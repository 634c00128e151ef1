namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Groups an object type can belong to. No caller names a group yet, so the enum declares none
    /// and every type's group list is empty.
    /// </summary>
    public static class SharedObjectTypeGroupEnum
    {
        public enum ObjectTypeGroup
        {
        }
    }
}
