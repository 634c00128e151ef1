/*
 * A base user control that paints itself with double buffering, keeps its background in step with
 * the current DevExpress skin, and raises a one-time hook after its first paint. The constructor
 * applies the skin color and subscribes to the static style-changed event. The Disposed handler
 * unsubscribes, so the static event stops referencing a disposed control.
 */
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.Helpers.CustomControls.DockPanels;
using Brivitro.Helpers.Extensions;
using System;
using System.Windows.Forms;
using Brivitro.App.Tools.UI;
using DevExpress.LookAndFeel;

namespace Brivitro.App.UserControls.Base;

public class BaseUserControl : UserControl, IControlWithSuspendedLayout
{
    /// <summary>
    /// Set by OnPaint after the first paint and cleared by ResetFirstPaintCompleted, so
    /// AfterFirstPaint fires once per reset.
    /// </summary>
    protected bool onboardingsAfterFirstPaintCompleted = false;
    protected EventHandler AfterFirstPaint { get; set; }

    public BaseUserControl()
    {
        this.SetStyle(
            ControlStyles.AllPaintingInWmPaint //Prevents control's background from erasing if paint method performed (OnPaint, OnPaintBackground)
            | ControlStyles.UserPaint //Control paints itself
            | ControlStyles.OptimizedDoubleBuffer //Reduces flicker during painting
            , true);
        ApplyStyle();
        UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
        Disposed += BaseUserControl_Disposed; ;
    }

    private void BaseUserControl_Disposed(object sender, EventArgs e)
    {
        UserLookAndFeel.Default.StyleChanged -= Default_StyleChanged;
    }

    private void Default_StyleChanged(object sender, EventArgs e)
    {
        // Any restyling error is swallowed so it does not escape the shared style-changed event.
        try
        {
            ApplyStyle();
        }
        catch { }
    }

    protected void ApplyStyle()
    {
        if (!DesignMode)
        {
            BackColor = SkinColors.ControlColorFromSystemColors;
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (!onboardingsAfterFirstPaintCompleted)
        {
            // Handlers get a null sender and null args. The flag is set only after they run, so if
            // a handler throws, the hook runs again on the next paint.
            AfterFirstPaint?.Invoke(null, null);
            onboardingsAfterFirstPaintCompleted = true;
        }
    }

    public void ResetFirstPaintCompleted()
    {
        onboardingsAfterFirstPaintCompleted = false;
    }

    public virtual bool SuspendDrawing()
    {
        return ControlsExtensions.SuspendDrawing(this);
    }

    public virtual void ResumeDrawing()
    {
        ControlsExtensions.ResumeDrawing(this);
    }
    public static void SetGridSelectionRowColors(GridView gridView)
    {
        if (gridView == null)
        {
            return;
        }

        // Both appearances use the same focus color, so selection looks alike whether or not the
        // grid has focus.
        gridView.Appearance.HideSelectionRow.BackColor = SkinColors.FocusColorFromSystemColors;
        gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;

        gridView.Appearance.SelectedRow.BackColor = SkinColors.FocusColorFromSystemColors;
        gridView.Appearance.SelectedRow.Options.UseBackColor = true;
    }
}
