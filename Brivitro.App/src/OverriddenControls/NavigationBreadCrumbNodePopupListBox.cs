/*
 * Keeps separator and heading rows of a breadcrumb dropdown from being chosen. EditValueChanging
 * cancels any value whose text ends with one of the two separator markers. QueryCloseUp refuses to
 * close while a heading item is selected and stores its verdict in selectionCancelled. CloseUp
 * then reads that flag to decide whether the value is accepted, so the two handlers depend on
 * firing in that order.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.ViewInfo;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.MenuTree.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.OverriddenControls
{
    public class NavigationBreadCrumbNodePopupListBox : BreadCrumbNodePopupListBox
    {
        [Browsable(false)]
        public new NavigationBreadCrumbNodePopupForm OwnerForm => base.OwnerForm as NavigationBreadCrumbNodePopupForm;

        /// <summary>
        /// Holds the last QueryCloseUp outcome; true means the pending selection must not be
        /// accepted.
        /// </summary>
        bool selectionCancelled = false;
        /// <summary>
        /// Compared against the selected item's text; a null selection matches neither entry, so
        /// closing proceeds.
        /// </summary>
        private readonly List<string> disabledItems = new List<string> { "Data content", "Glossary content" };

        public NavigationBreadCrumbNodePopupListBox(BreadCrumbNodePopupForm popupForm)
            : base(popupForm)
        {
            Properties.EditValueChanging += Properties_EditValueChanging;
            Properties.CloseUp += Properties_CloseUp;
            Properties.QueryCloseUp += Properties_QueryCloseUp;
        }

        private void Properties_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue?.ToString()?.EndsWith("DATA_CONTENT_SEPARATOR") == true
                || e.NewValue?.ToString()?.EndsWith("GLOSSARY_CONTENT_SEPARATOR") == true)
            {
                e.Cancel = true;
            }
        }

        private void Properties_CloseUp(object sender, CloseUpEventArgs e)
        {
            e.AcceptValue = !selectionCancelled;
        }

        private void Properties_QueryCloseUp(object sender, CancelEventArgs e)
        {
            var item = SelectedItem?.ToString();
            if (disabledItems.Contains(item))
            {
                e.Cancel = true;
            }

            selectionCancelled = e.Cancel;
        }

        protected override BaseControlPainter CreatePainter()
        {
            return new NavigationBreadCrumbNodePopupListBoxPainter();
        }
    }
}
