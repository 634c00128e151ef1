/*
 * Contract for a named mask pattern, with flags for whether it applies to columns, titles or
 * descriptions.
 */
namespace Brivitro.Model.Data.Classificator
{
    public interface IClassificationMaskPattern
    {
        int? Id { get; set; }
        string MaskName { get; set; }
        string Mask { get; set; }
        string DataTypes { get; set; }
        bool IsColumn { get; set; }
        bool IsTitle { get; set; }
        bool IsDescription { get; set; }
    }
}
