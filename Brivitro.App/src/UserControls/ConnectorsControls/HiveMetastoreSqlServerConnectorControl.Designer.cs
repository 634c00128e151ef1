namespace Brivitro.App.UserControls.ConnectorsControls
{
    public partial class HiveMetastoreSQLServerConnectorControl
    {
        private DevExpress.XtraEditors.ButtonEdit hiveDatabaseButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem hiveDatabaseLayoutControlItem;
    }
}
