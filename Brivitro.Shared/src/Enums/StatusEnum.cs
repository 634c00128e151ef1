namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// The decision taken on a Steward Hub suggestion; it is stored under the member's name.
    /// </summary>
    public enum StatusEnum
    {
        ACCEPTED,
        REJECTED
    }
}
