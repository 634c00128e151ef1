namespace Brivitro.Model.Data.CustomFields
{
    public class ObjectNotAssignedToCF
    {
    }
}
