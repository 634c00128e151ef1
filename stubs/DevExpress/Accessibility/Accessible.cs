// Stand-in for the DevExpress WinForms control suite (DevExpress.Accessibility): accessibility objects named when editors are registered.
using System.Windows.Forms;

namespace DevExpress.Accessibility
{
    /// <summary>
    /// Only keep the owner control; the suite's versions also report name, role and state for
    /// accessibility.
    /// </summary>
    public class BaseAccessible
    {
        public BaseAccessible(Control owner) { Owner = owner; }
        public Control Owner { get; }
    }

    public class BaseEditAccessible : BaseAccessible
    {
        public BaseEditAccessible(Control owner) : base(owner) { }
    }

    public class ButtonEditAccessible : BaseEditAccessible
    {
        public ButtonEditAccessible(Control owner) : base(owner) { }
    }

    public class ComboBoxEditAccessible : ButtonEditAccessible
    {
        public ComboBoxEditAccessible(Control owner) : base(owner) { }
    }

    public class CheckedComboBoxEditAccessible : ButtonEditAccessible
    {
        public CheckedComboBoxEditAccessible(Control owner) : base(owner) { }
    }

    public class TokenEditAccessible : BaseEditAccessible
    {
        public TokenEditAccessible(Control owner) : base(owner) { }
    }
}
