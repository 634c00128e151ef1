namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object with a script (definition), such as a view or a procedure.
    /// </summary>
    public interface IDefinition
    {
        string Definition { get; }
    }
}
