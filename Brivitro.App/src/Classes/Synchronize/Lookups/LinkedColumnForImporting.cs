using System.Runtime.CompilerServices;

namespace Brivitro.App.Classes.Synchronize.Lookups
{
    /// <summary>
    /// Variant used while importing: the messages say values were not imported, whether or not the
    /// column was linked.
    /// </summary>
    public class LinkedColumnForImporting : LinkedColumnObjectExtended
    {
        public override string NotConnectedNotLinked
            => "Could not connect to the column's database. Column's values were not imported.";

        public override string NotConnectedButLinked
            => "Could not connect to the column's database. Column's values were not imported.";

        public override string NoValuesNotLinked
            => "Could not get column's values from the database. Column's values were not imported.";

        public override string NoValuesButLinked
            => "Could not get column's values from the database. Column's values were not imported.";

        /// <summary>
        /// Both the column limit and the lookup limit are fixed at 100000, matching the limit in
        /// the base class and in lookup value rows.
        /// </summary>
        public override string TooManyUniqueValues
            => $"Some values were not imported as the linked column contains more than {100000} unique values.";

        public override string ValuesNotAddedDueToLookupCapacity
            => "Some imported values were not added to the Lookup, because it reached " +
                $"a maximum capacity ({100000}).";

        public LinkedColumnForImporting(
            Model.Data.Lookups.LinkedColumnObject linkedColumnObject,
            string databaseType, string databaseClass, bool canAddValuesFromDatabase)
            : base(linkedColumnObject, databaseType, databaseClass, canAddValuesFromDatabase)
        {
            
        }

        /// <summary>
        /// Every linking error is shown as critical here, because on import both the linked and the
        /// not-linked cases lose the values.
        /// </summary>
        public override void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(LinkingErrorInfo)
                && propertyName == nameof(LinkedElementName))
            {
                info.ErrorText = LinkingErrorInfo;
                info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                // The return is only reached after setting the error; other properties get no
                // error.
                return;
            }
        }
    }
}
