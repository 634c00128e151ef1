/*
 * Exposes a read-only ObjectType and a parameterless EditProcedureOrFunction command.
 */
namespace Brivitro.App.UserControls.Parameters
{
    public interface IParameterParent
    {
        Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType { get; }

        void EditProcedureOrFunction();
    }
}
