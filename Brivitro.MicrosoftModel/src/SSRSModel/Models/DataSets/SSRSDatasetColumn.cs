/*
 * Turns one DataSetField into a column record for a dataset, tagged as a column object at level 1
 * with a caller-supplied position.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.DataSets
{
    public class SSRSDatasetColumn
    {
        public string ExternalId { get; private set; }

        public string TableExternalId { get; private set; }

        public string Name { get; private set; }

        public string Datatype { get; private set; }

        public string Value { get; private set; }

        public string Description { get; private set; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }

        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; private set; }

        public string Path { get; private set; }

        public int Level { get; private set; }

        public int Position { get; private set; }

        /// <summary>
        /// The field must not be null because its members are read directly; datasetId becomes
        /// TableExternalId so the column points to its dataset, and Datatype arrives already
        /// stripped of "System." by DataSetField.
        /// </summary>
        public SSRSDatasetColumn(string datasetId, int position, DataSetField field)
        {
            this.TableExternalId = datasetId;
            this.Name = field.Name;
            this.Level = 1;
            this.Position = position;
            this.ObjectType = SharedObjectTypeEnum.ObjectType.Column;
            this.ObjectSubtype = SharedObjectSubtypeEnum.ObjectSubtype.SPCOLUMN;
            this.Datatype = field.TypeName;
            this.Value = field.Value;
        }
    }
}
