namespace Brivitro.Data.Sql.Base.Support.Actions.Base
{
    /// <summary>
    /// An action or function bound to its items; each item is run by index.
    /// </summary>
    public interface IInvokeable
    {
        object[] Items { get; }
        string GetMethodName();
    }
}
