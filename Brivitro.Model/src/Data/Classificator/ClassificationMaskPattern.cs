/*
 * Holds one classification mask: its name, pattern, data types, and whether it applies to columns,
 * titles and descriptions.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationMaskPattern : IInitializable, IClassificationMaskPattern
    {
        public int? Id { get; set; }
        public string MaskName { get; set; }
        /// <summary>
        /// The pattern text (the "pattern" column).
        /// </summary>
        public string Mask { get; set; }
        public string DataTypes { get; set; }
        public bool IsColumn { get; set; }
        public bool IsTitle { get; set; }
        public bool IsDescription { get; set; }

        /// <summary>
        /// Fills the properties from the current row of the reader.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
