/*
 * Pairs a mask name with the id of one classificator it is used in.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    /// <summary>
    /// One classificator a mask is used in.
    /// </summary>
    public class ClassificationMaskPresence : IInitializable
    {
        public int ClassificatorId { get; set; }
        public string MaskName { get; set; }

        /// <summary>
        /// Fills the properties from the current row of the reader.
        /// </summary>
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
