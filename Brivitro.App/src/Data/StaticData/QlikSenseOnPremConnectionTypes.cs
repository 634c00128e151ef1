/*
 * Builds and returns a new three-row table of Qlik Sense on-premises connection types. The stored
 * string from QlikSenseOnPremConnectionTypeEnum.TypeToString goes in type, and its display text
 * goes in name. Nothing is bound here; the caller owns the returned table and decides where it
 * goes.
 */
using System.Data;
using Brivitro.Import.Enums;

namespace Brivitro.App.Data.StaticData
{
    public static class QlikSenseOnPremConnectionTypes
    {
        public static DataTable GetQlikSenseOnPremConnectionTypesDataSource()
        {
            var connectionTypesDataSource = new DataTable();
            connectionTypesDataSource.Columns.Add("type", typeof(string));
            connectionTypesDataSource.Columns.Add("name", typeof(string));
            // Rows are added in the order Certificate, Qrs, UsernamePassword, and each pairs a
            // stored string with its label.
            connectionTypesDataSource.Rows.Add(QlikSenseOnPremConnectionTypeEnum.TypeToString(QlikSenseOnPremConnectionTypeEnum.ConnectionType.Certificate), QlikSenseOnPremConnectionTypeEnum.TypeToStringForDisplay(QlikSenseOnPremConnectionTypeEnum.ConnectionType.Certificate));
            connectionTypesDataSource.Rows.Add(QlikSenseOnPremConnectionTypeEnum.TypeToString(QlikSenseOnPremConnectionTypeEnum.ConnectionType.Qrs), QlikSenseOnPremConnectionTypeEnum.TypeToStringForDisplay(QlikSenseOnPremConnectionTypeEnum.ConnectionType.Qrs));
            connectionTypesDataSource.Rows.Add(QlikSenseOnPremConnectionTypeEnum.TypeToString(QlikSenseOnPremConnectionTypeEnum.ConnectionType.UsernamePassword), QlikSenseOnPremConnectionTypeEnum.TypeToStringForDisplay(QlikSenseOnPremConnectionTypeEnum.ConnectionType.UsernamePassword));

            // Every call returns a separate table, so changing one does not affect tables handed
            // out earlier.
            return connectionTypesDataSource;
        }
    }
}
