/*
 * Describes the procedure object type on the procedure-like base. It enables PDF export and script
 * parsing and sets its export label and menu key. It overrides no icons, so those keep the base
 * values.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class ProcedureObjectTypeSupport : ProcedureLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Procedure;
    public override bool SupportsPDFExport => true;
    public override string ExportTypeLabel => "p";
    public override string ExportMenuType => "procedures";
    public override bool CanParseScript => true;
}
