namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IExtendedBaseDataObjectWithCustomFields
    {
    }
}
