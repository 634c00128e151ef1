// Stand-in for the DevExpress WinForms control suite (XtraEditors.Popup): the base of a token editor's own drop-down
// control. The stand-in keeps the owner editor and lets the derived control bind its data.
namespace DevExpress.XtraEditors.Popup
{
    public class CustomTokenEditDropDownControlBase : XtraUserControl
    {
        /// <summary>The token editor this drop-down belongs to.</summary>
        public TokenEdit OwnerEdit { get; private set; }

        public virtual void Initialize(TokenEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
        }

        /// <summary>Called before the drop-down is shown, with the editor's data source.</summary>
        public virtual void SetDataSource(object dataSource) { }

        public virtual void SetFilter(string filter, string columnName) { }

        public virtual int GetItemCount() { return 0; }
    }
}
