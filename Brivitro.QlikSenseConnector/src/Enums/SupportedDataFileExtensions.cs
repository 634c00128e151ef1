/*
 * Enumerates data file formats, from CSV to PARQUET, as named constants.
 */
namespace Brivitro.QlikSenseConnector.Enums
{
    public enum SupportedDataFileExtensions
    {
        CSV,
        FIX,
        DIF,
        EXCEL_BIFF,
        EXCEL_OOXML,
        HTML,
        QVD,
        XML,
        QVX,
        JSON,
        KML,
        PARQUET
    }
}
