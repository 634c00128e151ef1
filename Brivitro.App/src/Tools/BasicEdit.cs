/*
 * Tracks a single edited flag. SetEdited and SetUnchanged both go through SetValue, so overriding
 * IsEdited intercepts every change.
 */
namespace Brivitro.App.Tools
{
    public class BasicEdit
    {
        public virtual bool IsEdited { get; set; }

        public void SetValue(bool isEdited)
        {
            IsEdited = isEdited;
        }

        public void SetEdited()
        {
            SetValue(true);
        }
        
        public void SetUnchanged()
        {
            SetValue(false);
        }
    }
}
