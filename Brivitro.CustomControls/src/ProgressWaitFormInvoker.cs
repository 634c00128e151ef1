/*
 * Keeps the program's single progress wait form in a static field, with an isHidden flag, both
 * guarded by one lock. Show closes any current form before it builds a new one, and it registers
 * the new form only after the form is shown. Every later update goes through Invoke, which copies
 * the field under the lock and then hands the action to Run. Hide and Restore change the flag
 * before they act on the window. Close clears the field first, so calls made after it find no form
 * and do nothing.
 */
using System;
using System.Windows.Forms;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// Shows the one progress wait form of the program and drives it from anywhere: label, steps,
    /// switching between a stepped and a marquee bar, hiding it while a dialog is up and closing it.
    /// Calls from another thread go to the form's thread.
    /// </summary>
    public static class ProgressWaitFormInvoker
    {
        /// <summary>
        /// Guards the two fields below as a pair; methods on the form itself are called only after
        /// the lock is released.
        /// </summary>
        private static readonly object sync = new object();
        private static ProgressWaitForm progressWaitForm;
        /// <summary>
        /// True from HideProgressWaitForm until RestoreProgressWaitForm, and reset on every show
        /// and close; a hidden form is still open and undisposed, so this flag is the only way to
        /// tell the two states apart.
        /// </summary>
        private static bool isHidden;

        /// <summary>
        /// Whether a progress wait form is open and visible.
        /// </summary>
        public static bool IsSplashScreenShown
        {
            get
            {
                lock (sync)
                {
                    // A form disposed without going through CloseProgressWaitForm can still be in
                    // the field, so IsDisposed is checked as well as null.
                    return progressWaitForm != null && !progressWaitForm.IsDisposed && !isHidden;
                }
            }
        }

        /// <summary>
        /// Whether a progress wait form is open but hidden, so <see cref="RestoreProgressWaitForm"/> can show it again.
        /// </summary>
        public static bool CanBeRestored
        {
            get
            {
                lock (sync)
                {
                    return progressWaitForm != null && !progressWaitForm.IsDisposed && isHidden;
                }
            }
        }

        public static void ShowProgressWaitForm(int maximum, Form owner, ProgressWaitFormSettings settings)
        {
            // The setup callback runs on the new form before it is shown, so the bar starts with
            // maximum steps.
            Show(owner, settings, form => form.SetProgress(maximum));
        }

        public static void ShowMarqueeProgressWaitForm(Form owner, ProgressWaitFormSettings settings)
        {
            Show(owner, settings, form => form.SetMarquee());
        }

        public static void ShowMarqueeProgressWaitForm(Form owner, string progressLabel)
        {
            ShowMarqueeProgressWaitForm(owner, new ProgressWaitFormSettings { ProgressLabel = progressLabel });
        }

        public static void ChangeWaitFormLabel(string label)
        {
            Invoke(form => form.SetLabel(label));
        }

        public static void StepProgressWaitForm()
        {
            StepProgressWaitForm(1);
        }

        public static void StepProgressWaitForm(string label)
        {
            StepProgressWaitForm(1, label);
        }

        public static void StepProgressWaitForm(int progressSteps)
        {
            Invoke(form => form.Step(progressSteps));
        }

        public static void StepProgressWaitForm(int progressSteps, string label)
        {
            Invoke(form =>
            {
                form.Step(progressSteps);
                form.SetLabel(label);
            });
        }

        public static void SwitchWaitFormToMarquee(string label = null)
        {
            Invoke(form =>
            {
                form.SetMarquee();
                form.SetLabel(label);
            });
        }

        public static void SwitchWaitFormToProgress(int maximum, string label = null)
        {
            Invoke(form =>
            {
                form.SetProgress(maximum);
                form.SetLabel(label);
            });
        }

        /// <summary>
        /// Remembers the bar's position; see <see cref="VerifyCurrentProgress"/>.
        /// </summary>
        public static void SaveCurrentProgress()
        {
            Invoke(form => form.SaveProgress());
        }

        /// <summary>
        /// Puts the bar at the saved position plus <paramref name="progressSteps"/>, so one piece of work
        /// moves it by exactly its share however much it stepped.
        /// </summary>
        public static void VerifyCurrentProgress(int progressSteps)
        {
            Invoke(form => form.VerifyProgress(progressSteps));
        }

        public static void HideProgressWaitForm()
        {
            lock (sync)
            {
                if (progressWaitForm == null || progressWaitForm.IsDisposed)
                {
                    return;
                }
                // The flag is set under the lock before the Hide call, so IsSplashScreenShown
                // reports false at once, even while a posted Hide has not run yet.
                isHidden = true;
            }
            Invoke(form => form.Hide());
        }

        public static void RestoreProgressWaitForm()
        {
            lock (sync)
            {
                if (progressWaitForm == null || progressWaitForm.IsDisposed || !isHidden)
                {
                    return;
                }
                // The !isHidden test above makes this a no-op for a form that is already visible,
                // so Show is not called twice.
                isHidden = false;
            }
            Invoke(form => form.Show());
        }

        public static void CloseProgressWaitForm()
        {
            ProgressWaitForm form;
            lock (sync)
            {
                form = progressWaitForm;
                // The field is cleared before the window closes, so updates arriving in between
                // are dropped instead of reaching a closing form.
                progressWaitForm = null;
                isHidden = false;
            }
            if (form != null && !form.IsDisposed)
            {
                // Close and Dispose run back to back on the form's own thread.
                Run(form, () =>
                {
                    form.Close();
                    form.Dispose();
                });
            }
        }

        private static void Show(Form owner, ProgressWaitFormSettings settings, Action<ProgressWaitForm> setUp)
        {
            // Any earlier form is closed first, so at most one form is tracked at any time.
            CloseProgressWaitForm();

            void create()
            {
                var form = new ProgressWaitForm(settings);
                setUp(form);
                // With a live owner the form is owned by it and centred on it; otherwise it is
                // centred on the screen.
                if (owner != null && !owner.IsDisposed)
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Show(owner);
                }
                else
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.Show();
                }
                // Refresh paints the form straight away instead of waiting for a later paint
                // message.
                form.Refresh();
                // The form is stored only after it is shown, so updates sent during setup find no
                // form and are skipped.
                lock (sync)
                {
                    progressWaitForm = form;
                    isHidden = false;
                }
            }

            // From another thread the form is built on the owner's thread; Control.Invoke blocks
            // until create has finished.
            if (owner != null && !owner.IsDisposed && owner.InvokeRequired)
            {
                owner.Invoke((MethodInvoker)create);
            }
            else
            {
                create();
            }
        }

        private static void Invoke(Action<ProgressWaitForm> action)
        {
            ProgressWaitForm form;
            lock (sync)
            {
                // Only the reference is read under the lock; the action runs outside it.
                form = progressWaitForm;
            }
            if (form != null && !form.IsDisposed)
            {
                Run(form, () => action(form));
            }
        }

        private static void Run(ProgressWaitForm form, Action action)
        {
            if (form.InvokeRequired)
            {
                // Not waited on: the form's thread may itself be waiting for the caller.
                form.BeginInvoke(action);
            }
            else
            {
                action();
                // On the form's own thread Update forces the change to paint at once, even while
                // the caller keeps that thread busy.
                form.Update();
            }
        }
    }
}
