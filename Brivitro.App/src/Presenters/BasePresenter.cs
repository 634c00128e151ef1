using System;
using System.Windows.Forms;
using Brivitro.App.Common;

namespace Brivitro.App.Presenters
{
    /// <summary>
    /// Base of the presenters: holds the view, binds its events once the view is known and shows it
    /// as a dialog when the view is a form.
    /// </summary>
    public abstract class BasePresenter<T> : IBasePresenter<T> where T : IBaseView
    {
        protected T View { get; set; }

        public T GetView()
        {
            return View;
        }

        /// <summary>
        /// Keeps the view and subscribes the presenter to its events.
        /// </summary>
        public void BindView(T view)
        {
            View = view;
            BindEvents();
        }

        /// <summary>
        /// Subscribes the presenter to the view's events.
        /// </summary>
        protected abstract void BindEvents();

        /// <summary>
        /// Shows a form view as a dialog; a control view is shown by the form that hosts it.
        /// </summary>
        public virtual void ShowForm()
        {
            if (View is Form form)
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The view belongs to the container that created it and is disposed with it, not here.
        /// </summary>
        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
