namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// An object type's support that takes part in following; an object type whose shared support does
    /// not implement it has no following.
    /// </summary>
    public interface IFollowingSupportShared
    {
    }
}
