/*
 * Event data describing a links button: visibility, enablement, caption, hint, and small and large
 * images. One constructor fills glossary defaults; the other takes every value from the caller.
 */
namespace Brivitro.App.Data.EventArgsDef
{
    using System;
    using System.Drawing;
    using Brivitro.Resources;

    public class ManageLinksEventArgs : EventArgs
    {
        #region Properties

        public bool IsVisible { get; set; }
        public bool IsEnable { get; set; }
        public string ButtonCaption { get; set; }
        public string ButtonHint { get; set; }
        public Image LargeImage { get; set; }
        public Image Image { get; set; }

        #endregion

        #region Constructors

        public ManageLinksEventArgs(bool isVisible, bool isEnable)
        {
            IsVisible = isVisible;
            IsEnable = isEnable;
            ButtonCaption = "Edit links to Glossary";
            // The hint depends on isEnable: when enabled it describes editing, and when disabled
            // it explains the missing glossary license.
            ButtonHint = isEnable ? "Edit links to Glossary terms" : "You do not have a license for Glossaries.";
            // Image and LargeImage take the shared resource pair suffixed 16 and 32.
            Image = Resources.data_link_add_16;
            LargeImage = Resources.data_link_add_32;
        }

        public ManageLinksEventArgs(bool isVisible, bool isEnable, string buttonCaption, string buttonHint, Image image, Image largeImage)
        {
            IsVisible = isVisible;
            IsEnable = isEnable;
            ButtonCaption = buttonCaption;
            ButtonHint = buttonHint;
            Image = image;
            LargeImage = largeImage;
        }

        #endregion
    }
}
