using System;
using DevExpress.XtraEditors.Controls;
using System.Drawing;

namespace Brivitro.App.UserControls.RadioGroupWithImages;

/// <summary>
/// Object that contains data to allow creation of the image associated with a RadioGroupItem
/// </summary>
public class CustomItemImageEventArgs
{
    /// <summary>
    /// Both fields start null and the setters store any value without checks, so whoever reads Item
    /// or Image must be ready for null.
    /// </summary>
    private RadioGroupItem item;
    private Image image;

    /// <summary>
    /// Gets or sets the image used for this item
    /// </summary>
    public Image Image
    {
        get
        {
            return image;
        }
        set
        {
            this.image = value;
        }
    }

    /// <summary>
    /// Gets the RadioGroupItem being drawn
    /// </summary>
    public RadioGroupItem Item
    {
        get
        {
            return item;
        }
        set
        {
            this.item = value;
        }
    }
}
