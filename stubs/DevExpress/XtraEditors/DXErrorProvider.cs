// Stand-in for the DevExpress WinForms control suite (XtraEditors.DXErrorProvider): validation errors shown through
// Windows Forms' ErrorProvider.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// DXErrorProvider passes errors on to a Windows Forms ErrorProvider, which keeps only the
    /// text, so the error type is lost once SetError returns.
    /// </summary>
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public ErrorInfo() { }
        public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    /// <summary>A data object that reports errors for itself and for each property.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    public class DXErrorProvider : Component
    {
        private readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : this() { container?.Add(this); }
        public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }

        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }
        public object DataSource { get { return provider.DataSource; } set { provider.DataSource = value; } }
        public bool HasErrors { get; private set; }

        /// <summary>The icon shown for an error type.</summary>
        public static System.Drawing.Image GetErrorIconInternal(ErrorType errorType)
        {
            System.Drawing.Icon icon = errorType == ErrorType.Information ? System.Drawing.SystemIcons.Information : errorType == ErrorType.Warning ? System.Drawing.SystemIcons.Warning : System.Drawing.SystemIcons.Error;
            return errorType == ErrorType.None ? null : new System.Drawing.Bitmap(icon.ToBitmap(), 16, 16);
        }

        public void SetError(Control control, string errorText) { SetError(control, errorText, string.IsNullOrEmpty(errorText) ? ErrorType.None : ErrorType.Default); }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            provider.SetError(control, errorType == ErrorType.None ? string.Empty : errorText ?? string.Empty);
            HasErrors = HasErrors || !string.IsNullOrEmpty(errorText);
        }

        public string GetError(Control control) { return provider.GetError(control); }

        /// <summary>
        /// Only None or Default comes back here, because the text is all that is stored, while
        /// DevExpress returns the type that was set, such as Warning.
        /// </summary>
        public ErrorType GetErrorType(Control control) { return string.IsNullOrEmpty(provider.GetError(control)) ? ErrorType.None : ErrorType.Default; }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { provider.SetIconAlignment(control, alignment); }

        public void ClearErrors()
        {
            provider.Clear();
            HasErrors = false;
        }

        public void UpdateBinding() { provider.UpdateBinding(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                provider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
