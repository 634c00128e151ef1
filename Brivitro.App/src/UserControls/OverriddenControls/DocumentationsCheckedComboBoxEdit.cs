/*
 * Defines a checked combo box that lists IDocumentationMenuObject entries, each with an icon, and
 * reports the checked ones as two id lists. Both the repository item and the editor register the
 * editor name with DevExpress from their static constructors, so registration happens whichever
 * type is touched first. SetupDataSource binds the objects, rebuilds HtmlImages in the same order
 * and restores earlier checks. The draw handler then paints each row's icon and text over the
 * default drawing. The display text collapses to fixed captions when all or none are checked, and
 * GetCheckedItems splits checked values by object type.
 */
using DevExpress.Accessibility;
using DevExpress.Data.Extensions;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.OverriddenControls
{
    [UserRepositoryItem("RegisterDocumentationsCheckedComboBoxEdit")]
    public class RepositoryItemDocumentationsCheckedComboBoxEdit : RepositoryItemCheckedComboBoxEdit
    {
        public const string CUSTOM_EDIT_NAME = "DocumentationsCheckedComboBoxEdit";

        static RepositoryItemDocumentationsCheckedComboBoxEdit()
        {
            RegisterDocumentationsCheckedComboBoxEdit();
        }

        public RepositoryItemDocumentationsCheckedComboBoxEdit() { }

        public override string EditorTypeName { get { return CUSTOM_EDIT_NAME; } }

        public static void RegisterDocumentationsCheckedComboBoxEdit()
        {
            // Ties the editor name to the editor, repository item, view info, painter and
            // accessibility types, so the editor can be created from its name.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    CUSTOM_EDIT_NAME,
                    typeof(DocumentationsCheckedComboBoxEdit),
                    typeof(RepositoryItemDocumentationsCheckedComboBoxEdit),
                    typeof(PopupContainerEditViewInfo),
                    new ButtonEditPainter(),
                    true,
                    null,
                    typeof(CheckedComboBoxEditAccessible)
                ));
        }

        public override void Assign(RepositoryItem item)
        {
            // Begin/EndUpdate batch the copied settings into one update; finally makes sure
            // EndUpdate runs even if base.Assign throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    [ToolboxItem(true)]
    public class DocumentationsCheckedComboBoxEdit : CheckedComboBoxEdit
    {
        static DocumentationsCheckedComboBoxEdit()
        {
            RepositoryItemDocumentationsCheckedComboBoxEdit.RegisterDocumentationsCheckedComboBoxEdit();
        }

        /// <summary>
        /// Also true for an empty list, because All over no items returns true.
        /// </summary>
        public bool AllObjectsChecked => this.Properties.Items.All(x => x.CheckState == CheckState.Checked);
        [Browsable(false)]
        public string AllObjectsCaption { get; set; } = "All data sources";
        [Browsable(false)]
        public string NoObjectsCaption { get; set; } = "No data source selected";

        public DocumentationsCheckedComboBoxEdit()
            : base()
        {
            // Item values come from IdWithType; GetCheckedItems reads them as strings whose text
            // before the first ':' is an integer id.
            this.Properties.DisplayMember = "Title";
            this.Properties.ValueMember = "IdWithType";

            this.DrawListBoxItem += DocumentationsCheckedComboBoxEdit_DrawListBoxItem;
            this.CustomDisplayText += DocumentationsCheckedComboBoxEdit_CustomDisplayText;
        }

        private void DocumentationsCheckedComboBoxEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            try
            {
                // This test runs first, so an empty list, which satisfies both tests, shows
                // AllObjectsCaption. A mix of checked and unchecked items keeps the default text.
                if (this.Properties.Items.All(x => x.CheckState == CheckState.Checked))
                {
                    e.DisplayText = AllObjectsCaption;
                    return;
                }

                if (this.Properties.Items.All(x => x.CheckState == CheckState.Unchecked))
                {
                    e.DisplayText = NoObjectsCaption;
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, FindForm());
            }
        }

        private void DocumentationsCheckedComboBoxEdit_DrawListBoxItem(object sender, ListBoxDrawItemEventArgs e)
        {
            CheckedListBoxControl checkedListBoxControl = sender as CheckedListBoxControl;
            // sender is the popup list, and index -1 means no row, so nothing is drawn.
            if (checkedListBoxControl == null || e.Index == -1)
                return;
            try
            {
                string itemText = checkedListBoxControl.GetItemText(e.Index);
                // The default drawing paints the check mark; everything to the right of it is
                // painted over below.
                e.DefaultDraw();
                Rectangle bounds = e.Bounds;
                int checkIndent = 0;
                int indent = 3;
                int imageWidth = 16;

                // Only the height of this measured string is used, to centre the text vertically:
                // in a 20-pixel row, 14-pixel text is drawn 3 pixels below the row top.
                string measureString = e.Index.ToString();
                Size measureTextSize = e.Cache.CalcTextSize(measureString, e.Appearance.Font).ToSize();
                DevExpress.Skins.SkinElement checkbox = DevExpress.Skins.SkinManager.GetSkinElement(DevExpress.Skins.SkinProductId.Editors, DevExpress.LookAndFeel.UserLookAndFeel.Default, "ListBox");
                if (checkbox != null)
                    checkIndent = checkbox.Properties.GetInteger("ListBoxCheckMarkIndent", 0) * 2 + checkbox.Properties.GetInteger("ListBoxCheckMarkToTextIndent", 0);
                bounds.Offset(11 + checkIndent, 0);
                // Fills the rest of the row with the background, erasing the text the default
                // drawing placed there.
                e.Appearance.FillRectangle(e.Cache, bounds);
                // Row 0 gets no image and row k uses image k-1, so HtmlImages is read one position
                // behind the row index.
                if (e.Index != 0 && Properties.HtmlImages != null)
                {
                    bounds.Offset(indent, 0);
                    Image image = ((ImageCollection)Properties.HtmlImages).Images[e.Index - 1];
                    e.Cache.DrawImage(image, bounds.X, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2);
                }
                // A 16-pixel image slot with 3-pixel margins is skipped even on row 0, so rows
                // with an image draw their text 3 pixels further right than row 0.
                bounds.Offset(indent + imageWidth + indent, 0);
                Brush textBrush = e.Cache.GetSolidBrush(e.Appearance.ForeColor);
                e.Cache.DrawString(itemText, e.Appearance.Font, textBrush, bounds.X, e.Bounds.Y + (e.Bounds.Height - measureTextSize.Height) / 2, e.Appearance.GetStringFormat());
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, this.FindForm());
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        new public RepositoryItemDocumentationsCheckedComboBoxEdit Properties
        {
            get { return base.Properties as RepositoryItemDocumentationsCheckedComboBoxEdit; }
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemDocumentationsCheckedComboBoxEdit.CUSTOM_EDIT_NAME; }
        }

        /// <summary>
        /// Checked values are read before rebinding because the new data source replaces the items.
        /// The first binding, when DataSource was null, checks everything; later bindings re-check
        /// items whose value was checked before and uncheck the rest, including newly added ones.
        /// </summary>
        public void SetupDataSource(IEnumerable<IDocumentationMenuObject> documentationsDataSource)
        {
            var checkedItems = this.Properties.Items.GetCheckedValues();
            bool doCheckAll = this.Properties.DataSource is null;

            this.Properties.BeginUpdate();
            this.Properties.DataSource = documentationsDataSource;
            // Images are rebuilt from the new data source before EndUpdate.
            SetupImageCollection();
            this.Properties.DropDownRows = 13;
            this.Properties.EndUpdate();

            if (doCheckAll)
            {
                this.CheckAll();
            }
            else
            {
                foreach (CheckedListBoxItem item in Properties.Items)
                {
                    if (checkedItems.Contains(item.Value))
                    {
                        item.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        item.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        /// <summary>
        /// One image per data source item, in the same order. An empty Type, or one whose icon
        /// cannot be found, gets a blank 16x16 bitmap so later images keep their positions.
        /// </summary>
        public void SetupImageCollection()
        {
            // With no data source, HtmlImages is left unchanged.
            if (this.Properties.DataSource is null)
                return;

            ImageCollection imageCollection = new ImageCollection();

            try
            {
                foreach (IDocumentationMenuObject i in ((IEnumerable<IDocumentationMenuObject>)this.Properties.DataSource).ToList())
                {
                    // Domain entries take their icon from their database class; other entries from
                    // their database type and object type.
                    if (i.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Domain)
                    {
                        var icon = DomainsHelper.GetImageByType(i.DatabaseClass);
                        imageCollection.AddImage(icon);
                    }
                    else
                    {
                        Image icon;
                        try
                        {
                            icon = String.IsNullOrEmpty(i.Type)
                               ? new Bitmap(16, 16)
                               : IconsSupport.GetDatabaseIconByName16(SharedDatabaseTypeEnum.StringToType(i.Type), i.ObjectTypeEnum);
                        }
                        catch
                        {
                            // blank icon for custom types keeps later images in position
                            icon = new Bitmap(16, 16);
                        }
                        imageCollection.AddImage(icon);
                    }
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Runs even when building stops on an exception, so HtmlImages always receives the
                // images gathered so far; a data source that is not an IDocumentationMenuObject
                // sequence leaves the collection empty.
                this.Properties.HtmlImages = imageCollection;
            }
        }

        /// <summary>
        /// Fills domains and documentations with the ids of checked items. An item whose value
        /// cannot be parsed, or whose handling throws, is skipped, and an item with no data source
        /// entry found for its index adds nothing.
        /// </summary>
        public void GetCheckedItems(out List<int> domains, out List<int> documentations)
        {
            var items = this.Properties.DataSource as IEnumerable<IDocumentationMenuObject>;
            var sources = items != null ? items.ToList() : new List<IDocumentationMenuObject>();

            domains = new List<int>();
            documentations = new List<int>();

            for (int i = 0; i < Properties.Items.Count; i++)
            {
                try
                {
                    var item = this.Properties.Items[i];
                    if (item.CheckState != CheckState.Checked)
                        continue;
                    // The id is the text before the first ':', so a value like "42:..." yields 42;
                    // a null value gives 0 through Convert.ToInt32, and non-numeric text throws
                    // and the item is skipped.
                    int id = Convert.ToInt32((item.Value as string)?.Split(':')[0]);
                    // The entry that TryGetValue finds for index i decides which list receives the
                    // id.
                    if (sources != null && sources.TryGetValue(i, out IDocumentationMenuObject doc))
                    {
                        if (doc.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Domain)
                        {
                            domains.Add(id);
                        }
                        else
                        {
                            documentations.Add(id);
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
