/*
 * Event data carrying two independent boolean flags, both set by the constructor and writable
 * afterward; nothing here gives them a fixed meaning.
 */
namespace Brivitro.App.Data.EventArgsDef
{
    using System;
    public class DoubleBoolEventArgs: EventArgs
    {
        #region Public properties

        public bool Value1 { get; set; }
        public bool Value2 { get; set; }

        #endregion

        #region Constructors

        public DoubleBoolEventArgs(bool value1, bool value2)
        {
            Value1 = value1;
            Value2 = value2;
        }

        #endregion              
    }
}
