/*
 * Enumerates the origins an ERD node can have, with Undefined as the default zero value.
 */
namespace Brivitro.App.Enums
{
    public enum ERDNodeSource
    {
        Undefined,
        Module,
        ConnectedWithArea,
        OutsideTheModule
    }
}
