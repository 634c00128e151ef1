namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// A documented object read with the title of its documentation and its id in the source
    /// (ExternalId).
    /// </summary>
    public class ExtendedBaseDataObjectWithCustomFieldsAndExternalId : ExtendedBaseDataObjectWithCustomFields
    {
        public string DatabaseTitle { get; set; }
    }
}
