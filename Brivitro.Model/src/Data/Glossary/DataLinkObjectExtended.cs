namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectExtended : DataLinkObject
    {
        public string LinkedObjectTypeForDisplay { get; set; }
        /// <summary>Changed by the user since it was read; only such links are saved.</summary>
        public bool IsModified { get; set; }
        /// <summary>Whether the link is wanted (checked).</summary>
        public bool IsSelected { get; set; }
        /// <summary>A wanted link that is not stored yet.</summary>
        public bool IsForAdding => IsSelected && MappingId == null;
        /// <summary>A stored link that is no longer wanted.</summary>
        public bool IsForDeleting => !IsSelected && MappingId != null;
        /// <summary>A stored link that stays; its description is saved again.</summary>
        public bool IsUpdated => IsSelected && MappingId != null;
    }
}
