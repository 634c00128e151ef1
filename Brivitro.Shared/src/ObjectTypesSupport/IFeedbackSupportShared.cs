namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// An object type's support that takes part in feedback; an object type whose shared support does
    /// not implement it has no feedback.
    /// </summary>
    public interface IFeedbackSupportShared
    {
    }
}
