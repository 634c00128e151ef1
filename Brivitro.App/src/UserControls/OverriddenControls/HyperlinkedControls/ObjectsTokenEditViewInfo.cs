/*
 * Lays out and styles tokens for ObjectsTokenEdit: each token is widened by ICON_WIDTH to make
 * room for an icon at its left, and its description is shifted right by the same amount. While the
 * mouse is over a description it is underlined and the cursor becomes a hand, both in a standalone
 * editor and when the editor is hosted in a grid cell. Unselected tokens with NodeData values are
 * painted in the hyperlink color. The editor uses the public hit tests here for tooltips, focus
 * tracking and hyperlink detection, all in the view info's client coordinates.
 */
using System;

using DevExpress.XtraEditors.Registrator;

using System.Drawing;

using DevExpress.XtraEditors.ViewInfo;

using DevExpress.Utils.Drawing;

using Skins = DevExpress.Skins;

using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors;

using Brivitro.Helpers.Extensions;

using System.Windows.Forms;

using System.Linq;

using DevExpress.Utils;

using DevExpress.Utils.Extensions;

using DevExpress.XtraEditors.DXErrorProvider;

using System.ComponentModel;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DevExpress.XtraGrid;


using DevExpress.XtraGrid.Columns;

using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;

public class ObjectsTokenEditViewInfo : TokenEditViewInfo, IHyperLinkedViewInfo {
    private const int ICON_WIDTH = 15;

    /// <summary>
    /// Cleared before the base item layout and checked after it, so it shows whether UpdateToken
    /// underlined a token during that pass.
    /// </summary>
    private bool anyTokenUnderlined;

    protected override int IndentBetweenItems {
        get {
            return 3;
        }
    }

    protected override int IndentBetweenRows {
        get {
            return 3;
        }
    }

    public ObjectsTokenEditViewInfo(RepositoryItem item)
        : base(item) {
    }

    /// <summary>
    /// If no token was hovered, the cursor is reset on the standalone editor, or else on the
    /// hosting grid.
    /// </summary>
    protected override void CalcItemsInfo() {
        anyTokenUnderlined = false;
        base.CalcItemsInfo();
        if (!anyTokenUnderlined) {
            if (OwnerEdit != null) {
                OwnerEdit.Cursor = Cursors.Default;
                return;
            }

            if (InplaceOwnerControl is GridControl gridControl) {
                gridControl.Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// A standalone editor's description bounds are already in its client coordinates. In a grid,
    /// the bounds are offset by the cell's location to become grid coordinates before both are
    /// compared with the screen cursor position.
    /// </summary>
    protected override void UpdateToken(TokenEditTokenInfo tokenInfo) {
        base.UpdateToken(tokenInfo);
        if (OwnerEdit != null) {
            var descriptionBounds = tokenInfo.DescriptionBounds;
            var screenBounds = OwnerEdit.RectangleToScreen(descriptionBounds);
            if (screenBounds.Contains(Cursor.Position)) {
                anyTokenUnderlined = true;
                OwnerEdit.Cursor = Cursors.Hand;
                tokenInfo.PaintAppearance.Font = tokenInfo.PaintAppearance.Font.AppendFontStyle(FontStyle.Underline);
                return;
            }

            OwnerEdit.Cursor = Cursors.Default;
            return;
        }

        if (Tag is GridCellInfo cellInfo) {
            if (InplaceOwnerControl is GridControl gridControl) {
                var descriptionBounds = tokenInfo.DescriptionBounds.WithOffset(cellInfo.Bounds.Location);
                var screenBounds = gridControl.RectangleToScreen(descriptionBounds);
                if (screenBounds.Contains(Cursor.Position)) {
                    anyTokenUnderlined = true;
                    gridControl.Cursor = Cursors.Hand;
                    tokenInfo.PaintAppearance.Font = tokenInfo.PaintAppearance.Font.AppendFontStyle(FontStyle.Underline);
                }
            }
        }
    }

    /// <summary>
    /// Selected tokens keep the colors set by the base.
    /// </summary>
    protected override void UpdateTokenAppearance(TokenEditTokenInfo tokenInfo) {
        base.UpdateTokenAppearance(tokenInfo);
        if (tokenInfo.Token.Value is NodeData && (tokenInfo.State & ObjectState.Selected) == 0) {
            tokenInfo.PaintAppearance.ForeColor = IHyperLinkedEditor.HyperLinkForeColor;
        }
    }

    /// <summary>
    /// Example: a base width of 80 becomes 95, so the 15-pixel icon fits without squeezing the
    /// text.
    /// </summary>
    protected override Size CalcItemSizeCore(TokenEditToken token) {
        var size = base.CalcItemSizeCore(token);
        size.Width += ICON_WIDTH;
        return size;
    }

    /// <summary>
    /// Example: with bounds X=10, Y=0, Height=20 and a description of 40×14, X becomes 15 + 10 +
    /// ItemContentMargin (plus 1 when a glyph is shown) and Y becomes 0 + 10 − 7 − 1 = 2. The width
    /// is then trimmed so the text ends before the glyph, if shown, and before the token's right
    /// edge.
    /// </summary>
    protected override Rectangle CalcDescriptionBounds(TokenEditToken token, Rectangle bounds) {
        var descriptionSize = CalcDescriptionSize(token);
        var descriptionBounds = new Rectangle(Point.Empty, descriptionSize);
        var glyphBounds = CalcGlyphBounds(token, bounds);
        descriptionBounds.X += ICON_WIDTH;
        int offsetY = bounds.Y + bounds.Height / 2 - descriptionSize.Height / 2 - 1;
        if (Item.ShowTokenGlyph) {
            descriptionBounds.Offset(bounds.X + ItemContentMargin + 1, offsetY);
            if (descriptionBounds.Right > glyphBounds.Left) {
                descriptionBounds.Width -= descriptionBounds.Right - glyphBounds.Left;
            }
        } else {
            descriptionBounds.Offset(bounds.X + ItemContentMargin, offsetY);
        }

        if (descriptionBounds.Right > bounds.Right) {
            descriptionBounds.Width -= descriptionBounds.Right - bounds.Right;
        }

        return descriptionBounds;
    }

    /// <summary>
    /// True when any token's description contains the point, using the first token that matches.
    /// </summary>
    public bool LocationOverHyperlinkedText(Point location) {
        return Items.Values.OfType<TokenEditTokenInfo>().FirstOrDefault(x => x.DescriptionBounds.Contains(location)) != null;
    }

    /// <summary>
    /// Returns the value of the first token whose description contains the point, or null when none
    /// does.
    /// </summary>
    public object GetHyperlinkedObject(Point location) {
        return Items.Values.OfType<TokenEditTokenInfo>().FirstOrDefault(x => x.DescriptionBounds.Contains(location))?.Token?.Value;
    }

    /// <summary>
    /// Always returns a new object; when nothing is hit, both its node and description are null.
    /// </summary>
    public NodeForHyperLinkEdit GetHyperlinkedNodeForHyperLinkEdit(Point location) {
        var tokenInfo = Items.Values.OfType<TokenEditTokenInfo>().FirstOrDefault(x => x.DescriptionBounds.Contains(location));
        return new NodeForHyperLinkEdit(tokenInfo?.Token?.Value as NodeData, tokenInfo?.Token?.Description);
    }

    /// <summary>
    /// The hit region is the leftmost ICON_WIDTH pixels of each token. The method returns true for
    /// any token hit there, with nodeData null if the token's value is not NodeData.
    /// </summary>
    public bool CursorOverTokenImage(Point location, out NodeData nodeData) {
        var tokenInfo = Items.Values.OfType<TokenEditTokenInfo>().FirstOrDefault(x => x.Bounds.WithWidth(ICON_WIDTH).Contains(location));
        nodeData = tokenInfo?.Token?.Value as NodeData;
        return tokenInfo != null;
    }
}
