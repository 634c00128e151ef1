/*
 * Defines a named mask with its pattern text, applicable data types, sort order and flags for
 * whether it applies to columns, titles or descriptions, plus comments, audit fields and optional
 * built-in and source ids.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class ClassificatorMasks 
{
    public int ClassificatorMaskId { get; set; }

    public int? BuiltInId { get; set; }

    public string MaskName { get; set; }

    public string Mask { get; set; }

    public string DataTypes { get; set; }

    public int Sort { get; set; }

    public bool? IsColumn { get; set; }

    public bool IsTitle { get; set; }

    public bool IsDescription { get; set; }

    public string Comments { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }
}
