/*
 * Event data carrying one boolean value, set by the constructor and still writable by handlers
 * afterward.
 */
namespace Brivitro.App.Data.EventArgsDef
{
    using System;
    public class BoolEventArgs: EventArgs
    {
        #region Public properties

        public bool Value { get; set; }

        #endregion

        #region Constructors

        public BoolEventArgs(bool value)
        {
            Value = value;
        }

        #endregion              
    }
}
