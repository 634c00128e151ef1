namespace Brivitro.App.Tools.Export
{
    /// <summary>
    /// The fields of an exported object besides its name and custom fields, which the user can
    /// leave out of an export.
    /// </summary>
    public static class OtherFieldEnum
    {
        public enum OtherField
        {
            Description,
            Title,
            DataType,
            Nullable,
            Identity,
            DefaultComputed
        }

        /// <summary>
        /// The name shown to the user, e.g. "Default / computed".
        /// </summary>
        public static string ToStringForDisplay(OtherField field)
        {
            switch (field)
            {
                case OtherField.Description:
                    return "Description";
                case OtherField.Title:
                    return "Title";
                case OtherField.DataType:
                    return "Data type";
                case OtherField.Nullable:
                    return "Nullable";
                case OtherField.Identity:
                    return "Identity";
                case OtherField.DefaultComputed:
                    return "Default / computed";
                default:
                    return field.ToString();
            }
        }
    }
}
