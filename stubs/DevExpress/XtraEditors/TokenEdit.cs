// Stand-in for the DevExpress WinForms control suite (XtraEditors): the token editor. The stand-in shows the selected
// tokens' descriptions as text, separated by the item's separator; EditValue holds their values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// TokenEdit keeps its selected tokens in SelectedItems and builds both DisplayText and
    /// EditValue from them. TokenEditViewInfo lays these tokens out in rows each time CalcViewInfo
    /// runs, and CalcHitInfo finds a token by those bounds. Popups and token drawing do nothing
    /// here.
    /// </summary>
    public class TokenEditToken
    {
        public TokenEditToken() { }
        public TokenEditToken(object value) { Value = value; Description = Convert.ToString(value); }
        public TokenEditToken(string description, object value) { Description = description; Value = value; }
        public string Description { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Description; }
    }

    public class TokenEditTokenCollection : List<TokenEditToken>
    {
        public void AddToken(object value) { Add(new TokenEditToken(value)); }
        public void AddToken(string description, object value) { Add(new TokenEditToken(description, value)); }
        public void AddRange(IEnumerable<TokenEditToken> tokens, bool check) { AddRange(tokens); }
        public TokenEditToken GetItem(object value) { return Find(t => Equals(t.Value, value)); }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing here, unlike DevExpress, where they batch change
        /// notifications.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class TokenEditSelectedItemCollection : List<TokenEditToken>
    {
    }

    public class TokenEditTokenRemovingEventArgs : CancelEventArgs
    {
        public TokenEditTokenRemovingEventArgs(TokenEditToken token) { Token = token; }
        public TokenEditToken Token { get; }
        public object Value { get { return Token?.Value; } }
        public string Description { get { return Token?.Description; } }
    }

    public delegate void TokenEditTokenRemovingEventHandler(object sender, TokenEditTokenRemovingEventArgs e);

    public class TokenEditTokenAddedEventArgs : EventArgs
    {
        public TokenEditTokenAddedEventArgs(TokenEditToken token) { Token = token; }
        public TokenEditToken Token { get; }
    }

    public delegate void TokenEditTokenAddedEventHandler(object sender, TokenEditTokenAddedEventArgs e);

    public class TokenEditTokenRemovedEventArgs : TokenEditTokenAddedEventArgs
    {
        public TokenEditTokenRemovedEventArgs(TokenEditToken token) : base(token) { }
    }

    public delegate void TokenEditTokenRemovedEventHandler(object sender, TokenEditTokenRemovedEventArgs e);

    public class TokenEditTokenClickEventArgs : EventArgs
    {
        public TokenEditTokenClickEventArgs(TokenEditToken token) { Token = token; }
        public TokenEditToken Token { get; }
    }

    public class TokenEditTokenMouseLeaveEventArgs : EventArgs
    {
        public TokenEditTokenMouseLeaveEventArgs(TokenEditToken token) { Token = token; }
        public TokenEditToken Token { get; }
    }

    public class TokenEditCustomDrawTokenBackgroundEventArgs : EventArgs
    {
        public TokenEditCustomDrawTokenBackgroundEventArgs(GraphicsCache cache, TokenEditTokenInfo info) { Cache = cache; Info = info; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public TokenEditTokenInfo Info { get; }
        public Rectangle Bounds { get { return Info != null ? Info.Bounds : Rectangle.Empty; } }
        public TokenEditToken Token { get { return Info?.Token; } }
        public bool Handled { get; set; }
        /// <summary>
        /// Draws nothing here, while in DevExpress it paints the token's standard background.
        /// </summary>
        public void DefaultDraw() { }
    }

    public class TokenEditTokenInfo : StyleObjectInfoArgs
    {
        public TokenEditTokenInfo(TokenEditToken token) { Token = token; }
        public TokenEditToken Token { get; }
        public Rectangle DescriptionBounds { get; set; }
        public Rectangle GlyphBounds { get; set; }
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public bool Checked { get; set; }
    }

    public class TokenEditHitInfo
    {
        public Point HitPoint { get; set; }
        public TokenEditTokenInfo TokenInfo { get; set; }
        public TokenEditToken Token { get { return TokenInfo?.Token; } }
        public bool InToken { get { return TokenInfo != null; } }
        public bool InGlyph { get { return TokenInfo != null && TokenInfo.GlyphBounds.Contains(HitPoint); } }
    }

    public class TokenEdit : BaseEdit
    {
        public event TokenEditTokenRemovingEventHandler TokenRemoving;

        public new RepositoryItemTokenEdit Properties { get { return (RepositoryItemTokenEdit)base.Properties; } }
        public override string EditorTypeName { get { return "TokenEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemTokenEdit ? item : new RepositoryItemTokenEdit();
        }

        protected override bool TextDrivesEditValue { get { return false; } }

        /// <summary>Opens the token drop-down (the stand-in has none to show).</summary>
        public void ShowPopup() { }

        public TokenEditSelectedItemCollection SelectedItems { get; } = new TokenEditSelectedItemCollection();
        public TokenEditSelectedItemCollection CheckedItems { get; } = new TokenEditSelectedItemCollection();

        public override string DisplayText
        {
            get { return string.Join(Properties.EditValueSeparatorChar + " ", SelectedItems.Select(t => t.Description)); }
        }

        /// <summary>The selected tokens' values, as the list or the separated string the item asks for.</summary>
        public override object EditValue
        {
            get
            {
                if (Properties.EditValueType == TokenEditValueType.List)
                {
                    return SelectedItems.Select(t => t.Value).ToList();
                }
                return string.Join(Properties.EditValueSeparatorChar, SelectedItems.Select(t => Convert.ToString(t.Value)));
            }
            set
            {
                SelectedItems.Clear();
                IEnumerable<object> values = value is string text
                    ? text.Split(new[] { Properties.EditValueSeparatorChar }, StringSplitOptions.RemoveEmptyEntries).Select(s => (object)s.Trim())
                    : (value as System.Collections.IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>();
                foreach (object v in values)
                {
                    TokenEditToken token = Properties.Tokens.GetItem(v) ?? Properties.Tokens.Find(t => Convert.ToString(t.Value) == Convert.ToString(v));
                    if (token != null)
                    {
                        SelectedItems.Add(token);
                    }
                }
                UpdateDisplayText();
                OnEditValueChanged();
            }
        }

        public new TokenEditViewInfo ViewInfo { get { return base.ViewInfo as TokenEditViewInfo; } }

        public TokenEditHitInfo CalcHitInfo(Point point)
        {
            TokenEditTokenInfo info = ViewInfo?.Items.Values.OfType<TokenEditTokenInfo>().FirstOrDefault(i => i.Bounds.Contains(point));
            return new TokenEditHitInfo { HitPoint = point, TokenInfo = info };
        }

        /// <summary>Selects the token and reports it through TokenAdded.</summary>
        protected virtual void DoRaiseTokenAdded(TokenEditToken token)
        {
            if (token == null)
            {
                return;
            }
            if (!SelectedItems.Contains(token))
            {
                SelectedItems.Add(token);
                UpdateDisplayText();
                OnEditValueChanged();
            }
            Properties.RaiseTokenAdded(new TokenEditTokenAddedEventArgs(token));
        }

        public void RemoveToken(TokenEditToken token)
        {
            TokenEditTokenRemovingEventArgs e = new TokenEditTokenRemovingEventArgs(token);
            TokenRemoving?.Invoke(this, e);
            Properties.RaiseTokenRemoving(e);
            if (!e.Cancel && SelectedItems.Remove(token))
            {
                UpdateDisplayText();
                OnEditValueChanged();
                Properties.RaiseTokenRemoved(new TokenEditTokenRemovedEventArgs(token));
            }
        }

        public void CheckCheckedItems() { CheckedItems.Clear(); }

        /// <summary>
        /// Does nothing here, while DevExpress closes an open token drop-down.
        /// </summary>
        public void ClosePopup() { }

        /// <summary>Whether closing the drop-down on a token puts it into the edit value.</summary>
        protected virtual bool DoUpdateEditValueOnClosePopup(TokenEditToken token) { return token != null; }

        protected override BaseEditViewInfo CreateViewInfo()
        {
            BaseEditViewInfo info = base.CreateViewInfo();
            return info is TokenEditViewInfo ? info : new TokenEditViewInfo(Properties);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class TokenEditViewInfo : BaseEditViewInfo
    {
        public TokenEditViewInfo(RepositoryItem item) : base(item) { }

        public new RepositoryItemTokenEdit Item { get { return (RepositoryItemTokenEdit)base.Item; } }
        public Dictionary<TokenEditToken, TokenEditTokenInfo> Items { get; } = new Dictionary<TokenEditToken, TokenEditTokenInfo>();
        public System.Windows.Forms.Control InplaceOwnerControl { get; set; }
        public object Tag { get; set; }
        protected virtual int IndentBetweenItems { get { return 2; } }
        protected virtual int IndentBetweenRows { get { return 2; } }
        protected virtual int ItemContentMargin { get { return 3; } }

        /// <summary>Lays the selected tokens out in rows across the bounds.</summary>
        protected virtual void CalcItemsInfo()
        {
            Items.Clear();
            if (!(OwnerEdit is TokenEdit edit))
            {
                return;
            }
            int x = Bounds.X, y = Bounds.Y;
            foreach (TokenEditToken token in edit.SelectedItems)
            {
                Size size = CalcItemSizeCore(token);
                if (x + size.Width > Bounds.Right && x > Bounds.X)
                {
                    x = Bounds.X;
                    y += size.Height + IndentBetweenRows;
                }
                Rectangle bounds = new Rectangle(new Point(x, y), size);
                TokenEditTokenInfo info = new TokenEditTokenInfo(token) { Bounds = bounds, DescriptionBounds = CalcDescriptionBounds(token, bounds), GlyphBounds = CalcGlyphBounds(token, bounds) };
                UpdateTokenAppearance(info);
                UpdateToken(info);
                Items[token] = info;
                x += size.Width + IndentBetweenItems;
            }
        }

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            CalcItemsInfo();
        }

        protected virtual void UpdateToken(TokenEditTokenInfo tokenInfo) { }

        protected virtual void UpdateTokenAppearance(TokenEditTokenInfo tokenInfo) { tokenInfo.PaintAppearance.Assign(PaintAppearance); }

        protected virtual Size CalcDescriptionSize(TokenEditToken token)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(token.Description ?? string.Empty, PaintAppearance.GetFont());
        }

        protected virtual Size CalcItemSizeCore(TokenEditToken token)
        {
            Size size = CalcDescriptionSize(token);
            return new Size(size.Width + 2 * ItemContentMargin + (Item.ShowTokenGlyph ? 16 : 0), size.Height + 2);
        }

        protected virtual Rectangle CalcGlyphBounds(TokenEditToken token, Rectangle bounds)
        {
            return Item.ShowTokenGlyph ? new Rectangle(bounds.Right - 16 - ItemContentMargin, bounds.Y, 16, bounds.Height) : new Rectangle(bounds.Right, bounds.Y, 0, bounds.Height);
        }

        protected virtual Rectangle CalcDescriptionBounds(TokenEditToken token, Rectangle bounds)
        {
            Size size = CalcDescriptionSize(token);
            return new Rectangle(bounds.X + ItemContentMargin, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class TokenEditPainter : BaseEditPainter
    {
        /// <summary>
        /// Empty here, so no token is painted; DevExpress draws each token's background, text and
        /// glyph.
        /// </summary>
        protected virtual void DoDrawToken(ControlGraphicsInfoArgs info, TokenEditTokenInfo tokenInfo) { }
    }
}
