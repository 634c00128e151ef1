/*
 * A tree list that, when info text is set, draws it into the first empty-area rectangle, passing
 * the row height. It marks the event handled so the default empty-area drawing is skipped.
 */
using Brivitro.App.UserControls.DataLineage;
using DevExpress.XtraTreeList;
using System.Linq;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class TreeListWithInfoText : TreeList
    {
	    private string infoText;

        public TreeListWithInfoText()
        {
            this.CustomDrawEmptyArea += (_, e) =>
            {
                if (string.IsNullOrWhiteSpace(infoText))
                {
                    return;
                }
                e.Cache.AddInfoText(e.EmptyRectangles.First(), infoText, this.RowHeight);
                e.Handled = true;
            };
        }

        public void SetInfoText(string text)
        {
            this.infoText = text;
        }
    }
}
