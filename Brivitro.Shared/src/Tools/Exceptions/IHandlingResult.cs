namespace Brivitro.Shared.Tools.Exceptions
{
    /// <summary>
    /// Outcome of handling an exception through an exception handler. No caller reads a member of
    /// it yet, so it declares none.
    /// </summary>
    public interface IHandlingResult
    {
    }
}
