namespace Brivitro.App.Tools
{
    /// <summary>
    /// The edited flag of a panel, so the panel can be asked whether it has unsaved changes.
    /// </summary>
    public interface IEdit
    {
        bool IsEdited { get; set; }

        void SetValue(bool isEdited);

        void SetEdited();

        void SetUnchanged();
    }
}
