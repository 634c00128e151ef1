/*
 * Event data carrying one string; the parameterless constructor leaves Text null.
 */
namespace Brivitro.App.Data.EventArgsDef;

using System;
public class TextEventArgs : EventArgs
{
    #region Public properties
    public TextEventArgs() { }
    public TextEventArgs(string text)
    {
        Text = text;
    }

    public string Text { get; set; }

    #endregion

}
