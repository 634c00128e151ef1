namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object with a description suggested by AI (HTML).
    /// </summary>
    public interface IDescriptionAI
    {
        string DescriptionAI { get; }
    }
}
