namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// An object of the repository with the custom field values read with it.
    /// </summary>
    public class BaseDataObjectWithCustomFields : BaseDataObject
    {
        /// <summary>
        /// Who created the object (UserTypeEnum code).
        /// </summary>
        public string Source { get; set; }
    }
}
