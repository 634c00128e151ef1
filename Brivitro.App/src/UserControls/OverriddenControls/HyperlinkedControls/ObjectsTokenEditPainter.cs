/*
 * Paints each token normally, then draws the object's icon at the token's top-left corner when the
 * token value is NodeData; other tokens keep the default look.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using Brivitro.App.Tools;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class ObjectsTokenEditPainter : TokenEditPainter
    {
        protected override void DoDrawToken(ControlGraphicsInfoArgs info, TokenEditTokenInfo tokenInfo)
        {
            // Base drawing comes first so the icon lands on top of it.
            base.DoDrawToken(info, tokenInfo);

            var data = tokenInfo.Token.Value as Model.Data.OtherObjects.NodeData;

            if (data != null)
            {
                info.Cache.DrawImage(IconsSupport.GetObjectImageByNodeData(data), tokenInfo.Bounds.Location);
            }
        }
    }
}
