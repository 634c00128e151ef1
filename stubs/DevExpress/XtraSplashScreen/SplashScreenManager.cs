// Stand-in for the DevExpress WinForms control suite (XtraSplashScreen): wait forms and overlays as small Windows Forms
// windows (a caption, a description and a marquee progress bar) shown over the parent form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, Manual }

    /// <summary>The window the stand-in shows while a wait form is open.</summary>
    public class WaitFormWindow : Form
    {
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label descriptionLabel = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 16, Style = ProgressBarStyle.Marquee };

        public WaitFormWindow()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(320, 110);
            Padding = new Padding(10);
            Controls.Add(progressBar);
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
            Caption = "Please wait";
            Description = "Loading...";
        }

        public string Caption { get { return captionLabel.Text; } set { captionLabel.Text = value; } }
        public string Description { get { return descriptionLabel.Text; } set { descriptionLabel.Text = value; } }

        public void SetProgress(int percent)
        {
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
        }
    }

    public class SplashScreenManager : Component
    {
        private static SplashScreenManager defaultManager;
        private WaitFormWindow window;

        public SplashScreenManager() { }
        public SplashScreenManager(IContainer container) : this() { container?.Add(this); }
        /// <summary>
        /// useFadeIn and useFadeOut are ignored, and splashFormType is only stored. ShowWaitForm
        /// always opens a WaitFormWindow rather than an instance of that type.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) : this() { ParentForm = parentForm; ActiveSplashFormTypeInfo = splashFormType; }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool allowGlowEffect) : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }

        public static SplashScreenManager Default { get { return defaultManager; } }
        public Form ParentForm { get; set; }
        public Type ActiveSplashFormTypeInfo { get; set; }
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        public Point SplashFormLocation { get; set; }
        /// <summary>
        /// ClosingDelay is never read, so CloseWaitForm closes the window at once.
        /// </summary>
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible { get { return window != null && !window.IsDisposed && window.Visible; } }

        /// <summary>
        /// DevExpress runs the wait form on its own thread, but this stub shows the window on the
        /// calling thread. Refresh is therefore what paints it while that thread stays busy.
        /// </summary>
        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
            {
                return;
            }
            window = new WaitFormWindow();
            defaultManager = this;
            if (ParentForm != null && ParentForm.IsHandleCreated)
            {
                window.StartPosition = FormStartPosition.Manual;
                window.Location = new Point(ParentForm.Left + (ParentForm.Width - window.Width) / 2, ParentForm.Top + (ParentForm.Height - window.Height) / 2);
                window.Show(ParentForm);
            }
            else
            {
                window.StartPosition = FormStartPosition.CenterScreen;
                window.Show();
            }
            window.Refresh();
        }

        public void CloseWaitForm()
        {
            if (window != null)
            {
                window.Close();
                window.Dispose();
                window = null;
            }
            if (defaultManager == this)
            {
                defaultManager = null;
            }
        }

        public void SetWaitFormCaption(string caption) { if (window != null) { window.Caption = caption; window.Refresh(); } }
        public void SetWaitFormDescription(string description) { if (window != null) { window.Description = description; window.Refresh(); } }

        /// <summary>A progress command carries a percentage (an int) as its argument.</summary>
        public void SendCommand(Enum command, object arg)
        {
            if (window != null && arg is int percent)
            {
                window.SetProgress(percent);
                window.Refresh();
            }
        }

        public static void ShowForm(Type formType) { ShowForm(null, formType); }
        public static void ShowForm(Form parentForm, Type formType) { new SplashScreenManager(parentForm, formType, false, false).ShowWaitForm(); }
        /// <summary>
        /// The fade flags and throwExceptionIfAlreadyOpened are ignored, and each call builds a new
        /// manager, so a second call opens another window. DevExpress throws instead when the flag
        /// is true and a form is already open.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened) { ShowForm(parentForm, formType); }
        public static void CloseForm() { defaultManager?.CloseWaitForm(); }
        /// <summary>
        /// The flag is ignored: with no open form nothing happens, where DevExpress throws if the
        /// flag is true.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed) { CloseForm(); }

        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner) { return new OverlayHandle(owner, null); }
        /// <summary>
        /// No overlay is drawn in this stub, so the options' CustomPainter, Opacity and BackColor
        /// have no effect.
        /// </summary>
        public static IOverlaySplashScreenHandle ShowOverlayForm(Control owner, OverlayWindowOptions options) { return new OverlayHandle(owner, options); }
        public static void CloseOverlayForm(IOverlaySplashScreenHandle handle) { handle?.Close(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseWaitForm();
            }
            base.Dispose(disposing);
        }

        /// <summary>The stand-in's overlay: the owner is disabled and shows a wait cursor until closed.</summary>
        private sealed class OverlayHandle : IOverlaySplashScreenHandle
        {
            private readonly Control owner;
            private readonly bool wasEnabled;

            public OverlayHandle(Control owner, OverlayWindowOptions options)
            {
                this.owner = owner;
                if (owner != null)
                {
                    wasEnabled = owner.Enabled;
                    owner.UseWaitCursor = true;
                    owner.Enabled = false;
                }
            }

            public void Close()
            {
                if (owner != null && !owner.IsDisposed)
                {
                    owner.Enabled = wasEnabled;
                    owner.UseWaitCursor = false;
                }
            }

            public void Dispose() { Close(); }
        }
    }

    public interface IOverlaySplashScreenHandle : IDisposable
    {
        void Close();
    }

    public interface IOverlayWindowPainter
    {
        void Draw(OverlayWindowCustomDrawContext context);
    }

    public class OverlayWindowCustomDrawContext
    {
        public OverlayLayeredWindowObjectInfoArgs DrawArgs { get; set; }
        public bool Handled { get; set; }
    }

    public class OverlayWindowOptions
    {
        public OverlayWindowOptions() { }
        /// <summary>
        /// Only customPainter, backColor and opacity are kept; the fade arguments and the rest are
        /// dropped, so FadeIn and FadeOut stay true.
        /// </summary>
        public OverlayWindowOptions(bool? useDirectX = null, bool? fadeIn = null, bool? fadeOut = null, Color? backColor = null, Color? foreColor = null, double? opacity = null, Image image = null, IOverlayWindowPainter customPainter = null, string skinName = null, Rectangle? startupDelay = null)
        {
            CustomPainter = customPainter;
            BackColor = backColor ?? Color.Empty;
            Opacity = opacity ?? 0.5;
        }
        public IOverlayWindowPainter CustomPainter { get; set; }
        public Color BackColor { get; set; }
        public double Opacity { get; set; } = 0.5;
        public bool FadeIn { get; set; } = true;
        public bool FadeOut { get; set; } = true;
    }

    public class OverlayLayeredWindowObjectInfoArgs : ObjectInfoArgs
    {
        public OverlayLayeredWindowObjectInfoArgs() { }
        public OverlayLayeredWindowObjectInfoArgs(GraphicsCache cache, Rectangle bounds) : base(cache) { Bounds = bounds; }
        public Rectangle ImageBounds { get; set; }
    }

    /// <summary>Draws a text on an overlay.</summary>
    public class OverlayTextPainter : IOverlayWindowPainter
    {
        public OverlayTextPainter() { }
        public OverlayTextPainter(string text) { Text = text; }
        public OverlayTextPainter(string text, Font font, Color color) : this(text) { Font = font; Color = color; }

        public string Text { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public Color Color { get; set; } = Color.Black;

        public virtual void Draw(OverlayWindowCustomDrawContext context)
        {
            OverlayLayeredWindowObjectInfoArgs args = context.DrawArgs;
            if (args?.Graphics == null || string.IsNullOrEmpty(Text))
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(Color))
            {
                args.Graphics.DrawString(Text, Font, brush, CalcTextBounds(args));
            }
        }

        protected virtual Rectangle CalcTextBounds(OverlayLayeredWindowObjectInfoArgs drawArgs)
        {
            Size size = CalcTextSize(drawArgs);
            Rectangle bounds = drawArgs.Bounds;
            return new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }

        protected virtual Size CalcTextSize(OverlayLayeredWindowObjectInfoArgs drawArgs)
        {
            return TextRenderer.MeasureText(Text ?? string.Empty, Font);
        }
    }
}
