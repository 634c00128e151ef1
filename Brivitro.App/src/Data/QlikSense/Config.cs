namespace Brivitro.App.Data.QlikSense
{
    /// <summary>
    /// Fixed settings of the Qlik Sense import.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Joins the parts of a multi-part name (the fields of a drill-down dimension, for
        /// example) into one object name.
        /// </summary>
        public const char ObjectNameDelimiter = '.';
    }
}
