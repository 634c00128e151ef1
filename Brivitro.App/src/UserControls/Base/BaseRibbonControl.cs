/*
 * Replaces the ribbon's built-in search with an asynchronous search over the navigation data
 * layer, showing results grouped under object-type headers in a scrollable popup menu. When the
 * search menu is initialized or updated, the overrides raise CustomizeSearchMenu, and
 * OnCustomizeSearchMenu fills the menu from navigationDataLayerController.SearchAsync. Each new
 * search cancels the previous one through the shared CancellationTokenSource, then waits on a
 * single-slot semaphore, so two searches do not add rows to the menu at the same time. Three
 * status rows (searching with an animated loader, empty phrase, no matches) are created once and
 * reused, and the Cancel and Close editor buttons are found by tag and toggled. SetParameters has
 * to be called before the user searches, because the handlers use the injected services.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Filtering.Templates;
using Brivitro.App.Helpers.Resources;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.NavigationControl;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Brivitro.App.UserControls.Base;

public class BaseRibbonControl : RibbonControl
{
    /// <summary>
    /// Status rows created lazily by the Prepare methods and reused across searches; only their
    /// Visibility and caption change between searches.
    /// </summary>
    protected BarStaticItem NoMatchesItem { get; set; }
    protected BarStaticItem SearchingItem { get; set; }
    protected BarStaticItem EmptySearchPhraseItem { get; set; }
    /// <summary>
    /// Single-slot gate for OnCustomizeSearchMenu: a search waits here until the previous search's
    /// finally block releases it, so result rows from two searches never interleave.
    /// </summary>
    readonly SemaphoreSlim searchingMutex = new SemaphoreSlim(1, 1);
    INavigationController navigationController;
    INavigationDataLayerController navigationDataLayerController;
    IMetadataEditorUserControl metadataEditorUserControl;
    IUrlProtocolService urlProtocolService;
    /// <summary>
    /// Replaced under lockObject at the start of each search; the Cancel button, the menu's CloseUp
    /// and a click on a result all cancel it to stop the running search.
    /// </summary>
    CancellationTokenSource searchingCancellationTokenSource;

    /// <summary>
    /// Static, so this lock is shared by every instance of the ribbon, not only this one.
    /// </summary>
    static readonly object lockObject = new object();

    /// <summary>
    /// Name limits passed to TrimEndWithDots when building result captions; tooltips show the full
    /// names.
    /// </summary>
    private const int MAX_LENGTH_OF_OBJECT_NAME = 80;
    private const int MAX_LENGTH_OF_CONTAINER_NAME = 60;
    /// <summary>
    /// These tags are how OnSearchEditValueChanged and OnSearchEditorButtonClick recognize the
    /// buttons added in CreateSearchItem, so the values must match in both places.
    /// </summary>
    private const string CANCEL_BUTTON_TAG = "CancelButton";
    private const string CLOSE_BUTTON_TAG = "CloseButton";

    /// <summary>
    /// ThreadStatic, so each thread that reads DefaultSearchButtonImage loads and keeps its own
    /// copy.
    /// </summary>
    [ThreadStatic]
    private static SvgImage defaultSearchButtonImage;

    private EditorButton cancelButton;
    private EditorButton closeButton;

    /// <summary>
    /// Loaded from the DevExpress bars assembly on first use on the current thread and cached
    /// afterwards.
    /// </summary>
    internal static SvgImage DefaultSearchButtonImage
    {
        get
        {
            if (defaultSearchButtonImage == null)
            {
                defaultSearchButtonImage = ResourceImageHelperCore.CreateSvgImageFromResources("DevExpress.XtraBars.Images.SkinSearch.svg", typeof(RibbonControl).Assembly);
            }
            return defaultSearchButtonImage;
        }
    }

    /// <summary>
    /// Loader frame currently shown on SearchingItem; ticks display frames 2 through 9 and frame 1
    /// is shown only after a reset.
    /// </summary>
    int lastLoaderFrame = 1;
    /// <summary>
    /// Advances the loader frame every 500 ms; started by PrepareSearchingItem and stopped in the
    /// search's finally block or when the menu closes.
    /// </summary>
    readonly System.Windows.Forms.Timer iconRefreshTimer = new System.Windows.Forms.Timer() { Interval = 500 };

    public BaseRibbonControl() : base()
    {
        this.CustomizeSearchMenu += OnCustomizeSearchMenu;
        this.CustomSearchItemPosition += OnCustomSearchItemPosition;
        iconRefreshTimer.Tick += RefreshIconOnTick;
        //initialize scaled icons for ribbons
        HtmlImages = IconsSupport.HtmlImages;
    }

    /// <summary>
    /// Called whenever SearchingItem is prepared, so every search starts its animation from frame
    /// 1.
    /// </summary>
    void ResetSearchingItemIcon()
    {
        lastLoaderFrame = 1;
        SearchingItem.ImageOptions.Image = LoaderHelper.GetLoaderFrame(lastLoaderFrame);
    }

    /// <summary>
    /// Increments before reading, then wraps: with lastLoaderFrame at 8, the tick shows frame 9 and
    /// resets to 1, so the next tick shows frame 2. Frames only advance while the row is visible,
    /// and any error is ignored so the timer keeps running.
    /// </summary>
    void RefreshIconOnTick(object sender, EventArgs e)
    {
        try
        {
            if (SearchingItem != null)
            {
                if (SearchingItem.Visibility == BarItemVisibility.Always)
                {
                    SearchingItem.ImageOptions.Image = LoaderHelper.GetLoaderFrame(++lastLoaderFrame);
                    if (lastLoaderFrame > 8)
                    {
                        lastLoaderFrame = 1;
                    }
                }
            }
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Stores the services used by the search handler, by result clicks (navigationController), by
    /// the no-matches link (metadataEditorUserControl) and by pasted links (urlProtocolService).
    /// </summary>
    public void SetParameters(INavigationController navigationController, INavigationDataLayerController dataLayerController, IMetadataEditorUserControl metadataEditorUserControl, IUrlProtocolService urlProtocolService)
    {
        this.navigationController = navigationController;
        this.navigationDataLayerController = dataLayerController;
        this.metadataEditorUserControl = metadataEditorUserControl;
        this.urlProtocolService = urlProtocolService;
    }

    private void OnCustomSearchItemPosition(object sender, RibbonCustomSearchItemPositionArgs e)
    {
        try
        {
            // Keeps a 5 px margin above and below: bounds at Y=10 with height 40 give a search box
            // at Y=15 with height 30.
            e.SearchItemBounds = e.SearchItemBounds.WithY(e.Bounds.Y + 5).WithHeight(e.Bounds.Height - 10);
            // While the box is focused or its result menu is open, it is inflated by 50
            // horizontally to give more room for typing.
            if (e.IsActive || (this.SearchMenu?.Visible ?? false))
            {
                e.SearchItemBounds = e.SearchItemBounds.WithInflate(50, 0);
            }
        }
        catch { }
    }

    /// <summary>
    /// Rebuilds the status rows, then routes through UpdateSearchMenuCore, so filling the menu
    /// always happens in the CustomizeSearchMenu handler.
    /// </summary>
    protected override void InitializeSearchMenuCore(string searchText)
    {
        this.InitSearchItems();
        this.UpdateSearchMenuCore(searchText, false);
    }

    /// <summary>
    /// Resets the menu to only the three status rows, in a fixed order: searching, empty phrase, no
    /// matches. Result rows from a previous search are removed by the Clear.
    /// </summary>
    void InitSearchItems()
    {
        try
        {
            SearchMenu.ItemLinks.Clear();
            SearchMenu.BeginUpdate();
            if (this.Manager.ActiveEditor != null)
            {
                // Makes the popup at least as wide as the active search editor.
                this.SearchMenu.MinWidth = this.Manager.ActiveEditor.Bounds.Width;
            }
            SearchMenu.MenuDrawMode = MenuDrawMode.SmallImagesText;

            PrepareSearchingItem();
            PrepareEmptySearchPhraseItem();
            PrepareNoMatchesItem();
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, FindForm());
        }
        finally
        {
            // EndUpdate runs even after a failure, so the menu is not left locked in update mode.
            SearchMenu.EndUpdate();
        }
    }

    void PrepareSearchingItem()
    {
        if (SearchingItem == null)
        {
            SearchingItem = new BarStaticItem()
            {
                Manager = Manager,
                Visibility = BarItemVisibility.Always
            };
        }
        // The caption is reset on every search because the pasted-link path overwrites it with a
        // different text.
        SearchingItem.Caption = "       Searching...";
        // Restarts the animation at frame 1 and starts the timer. Every call path ends in the
        // search's finally block, which stops the timer again.
        ResetSearchingItemIcon();
        iconRefreshTimer.Start();
        SearchMenu.ItemLinks.Add(SearchingItem);
    }

    /// <summary>
    /// Hidden by default; OnCustomizeSearchMenu shows it only when the search string is blank or
    /// whitespace.
    /// </summary>
    void PrepareEmptySearchPhraseItem()
    {
        if (EmptySearchPhraseItem == null)
        {
            EmptySearchPhraseItem = new BarStaticItem
            {
                Manager = Manager,
                Caption = "       Please type something to begin search...",
                Visibility = BarItemVisibility.Never
            };
            EmptySearchPhraseItem.ImageOptions.Image = Brivitro.Resources.Resources.edit_16;
        }
        SearchMenu.ItemLinks.Add(EmptySearchPhraseItem);
    }

    /// <summary>
    /// The caption is HTML with a link; because the item is created once, its HyperlinkClick
    /// handler is attached only once.
    /// </summary>
    void PrepareNoMatchesItem()
    {
        if (NoMatchesItem == null)
        {
            Skin skin = EditorsSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color col = skin.Colors["HyperLinkTextColor"];
            NoMatchesItem = new BarStaticItem()
            {
                AllowHtmlText = DevExpress.Utils.DefaultBoolean.True,
                Manager = Manager,
                Caption = "       No results found. You can try using the " + HtmlHelper.GetColoredHref("advanced search") + ".",
                Visibility = BarItemVisibility.Never
            };
            NoMatchesItem.ImageOptions.Image = Brivitro.Resources.Resources.error_16;
            // The link closes the results popup and opens the metadata editor's search panel
            // instead.
            NoMatchesItem.HyperlinkClick += (_, _) =>
            {
                SearchMenu?.HidePopup();
                metadataEditorUserControl.ShowSearchPanel();
            };
        }
        SearchMenu.ItemLinks.Add(NoMatchesItem);
    }

    /// <summary>
    /// Every update is turned into a CustomizeSearchMenu event, which OnCustomizeSearchMenu handles
    /// asynchronously.
    /// </summary>
    protected override void UpdateSearchMenuCore(string searchText, bool forceUpdate)
    {
        this.RaiseCustomizeSearchMenu(searchText);
    }

    /// <summary>
    /// Finds the Cancel and Close buttons by tag on every value change and keeps them for the
    /// Set...Visibility helpers. Cancel is shown while there is text and Close is hidden; errors
    /// are swallowed so the base handler still runs.
    /// </summary>
    protected override void OnSearchEditValueChanged(object sender, EventArgs e)
    {
        try
        {
            if (!(sender is ButtonEdit str))
            {
                return;
            }
            this.cancelButton = str.Properties.Buttons.FirstOrDefault(x => x.Tag?.Equals(CANCEL_BUTTON_TAG) ?? false);
            if (this.cancelButton != null)
            {
                this.cancelButton.Visible = !string.IsNullOrEmpty(str.Text);
            }
            this.closeButton = str.Properties.Buttons.FirstOrDefault(x => x.Tag?.Equals(CLOSE_BUTTON_TAG) ?? false);
            if (this.closeButton != null)
            {
                this.closeButton.Visible = false;
            }
        }
        catch { }
        base.OnSearchEditValueChanged(sender, e);
    }

    async void OnCustomizeSearchMenu(object sender, RibbonSearchMenuEventArgs e)
    {
        // Cancels any running or waiting search and installs a fresh token. Swapping it under the
        // lock stops two handlers from replacing the field at the same moment.
        lock (lockObject)
        {
            searchingCancellationTokenSource?.Cancel();
            searchingCancellationTokenSource = new CancellationTokenSource();
        }
        try
        {
            // If a newer search cancels this token while it waits, the handler returns here
            // without touching the UI and without releasing the semaphore it never acquired.
            await searchingMutex.WaitAsync(searchingCancellationTokenSource.Token);
        }
        catch (Exception ex) when (ex.IsOperationCanceled())
        {
            return;
        }
        try
        {
            // During a search Close is hidden and Cancel is shown; the finally block reverses
            // this.
            this.SetCloseButtonVisibility(false);
            this.SetCancelButtonVisibility(true);
            this.InitSearchItems();

            // A pasted custom-protocol link is opened through the URL protocol service instead of
            // being searched, and then the search is closed. The finally block still resets the
            // buttons and releases the semaphore.
            if (e.SearchString.StartsWith("brivitrodesktop://") == true)
            {
                SearchingItem.Visibility = BarItemVisibility.Always;
                SearchingItem.Caption = "Opening from pasted link...";
                EmptySearchPhraseItem.Visibility = BarItemVisibility.Never;
                NoMatchesItem.Visibility = BarItemVisibility.Never;
                await urlProtocolService.OpenFromUrlProtocolAsync(e.SearchString);
                CloseSearch();
                return;
            }
            if (string.IsNullOrWhiteSpace(e.SearchString))
            {
                SearchingItem.Visibility = BarItemVisibility.Never;
                EmptySearchPhraseItem.Visibility = BarItemVisibility.Always;
                NoMatchesItem.Visibility = BarItemVisibility.Never;
                return;
            }
            SearchingItem.Visibility = BarItemVisibility.Always;
            EmptySearchPhraseItem.Visibility = BarItemVisibility.Never;
            NoMatchesItem.Visibility = BarItemVisibility.Never;
            // Maps each object type to its header link in the menu, so results are grouped by
            // type. An empty map after the loop means no result arrived.
            Dictionary<SharedObjectTypeEnum.ObjectType, BarItemLink> lastTypeMenu = new Dictionary<SharedObjectTypeEnum.ObjectType, BarItemLink>();
            await foreach (IBaseMenuObject searchResult in navigationDataLayerController.SearchAsync(e.SearchString, searchingCancellationTokenSource.Token))
            {
                // Checked for every result, so a cancel stops adding rows between items even if
                // the data layer keeps yielding.
                searchingCancellationTokenSource?.Token.ThrowIfCancellationRequested();

                // The header for a type is created and added to the menu the first time a result
                // of that type arrives; later results of that type reuse the same link.
                var typeMenu = lastTypeMenu.AddOrGet(searchResult.ObjectTypeEnum, objectType =>
                {
                    BarHeaderItem header = new BarHeaderItem()
                    {
                        Caption = SharedObjectTypeEnum.TypeToStringForMenu(objectType)
                    };
                    return e.Menu.ItemLinks.Add(header);
                });
                Image img = IconsSupport.GetObjectImageFromMenuObject(searchResult);
                System.Drawing.Bitmap parentImage = IconsSupport.GetParentImageFromMenuObject(searchResult);
                StringBuilder sb = new StringBuilder();
                // Builds an HTML caption: the object icon and bold name cut to 80 characters,
                // then, if the result has a parent, a tiny spacer line and the parent icon with
                // its italic name cut to 60. Newlines become <br> after Trim.
                sb.AppendLine($"<image={IconsSupport.GetImageKey(img)};align=center>" + $" <b>{searchResult.DisplayName.TrimEndWithDots(MAX_LENGTH_OF_OBJECT_NAME)}</b>");
                if (!string.IsNullOrWhiteSpace(searchResult.ParentName))
                {
                    sb.AppendLine($"<size=1> </size>");
                    sb.Append($"<image={IconsSupport.GetImageKey(parentImage)};align=center>" + $" <i>{searchResult.ParentName.TrimEndWithDots(MAX_LENGTH_OF_CONTAINER_NAME)}</i>");
                }
                BarButtonItem item = new BarButtonItem()
                {
                    AllowRightClickInMenu = false,
                    AllowHtmlText = DevExpress.Utils.DefaultBoolean.True,
                    Caption = sb.ToString().Trim().Replace(Environment.NewLine, "<br>").EscapeTextForUI(),
                    Manager = this.Manager,
                    Tag = searchResult
                };
                item.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                // Clicking a result cancels the running search, then opens it. Documentation
                // objects open as container nodes; ObjectForMenuObject opens as an object node,
                // with its class string parsed by StringToType.
                item.ItemClick += (s, e) =>
                {
                    searchingCancellationTokenSource.Cancel();
                    if (searchResult is IDocumentationMenuObject documentationMenuObject)
                    {
                        navigationController.OpenContainerNode(documentationMenuObject.Id, documentationMenuObject.DatabaseClass);
                    }
                    else if (searchResult is ObjectForMenuObject objectForMenuObject)
                    {
                        navigationController.OpenObjectNode(objectForMenuObject.DatabaseId, SharedDatabaseClassEnum.StringToType(objectForMenuObject.DatabaseClass, true), searchResult.Id, searchResult.ObjectTypeEnum);
                    }
                };
                item.SuperTip = PrepareToolTip(searchResult, img, parentImage);
                // Each result is inserted directly below its type header, so later results end up
                // above earlier ones. With the header at index 3, the first result goes to 4, and
                // the second also goes to 4, pushing the first to 5.
                e.Menu.ItemLinks.Insert(e.Menu.ItemLinks.IndexOf(typeMenu) + 1, item);
            }

            // No header was created, so the data layer returned no results.
            if (lastTypeMenu.Count == 0)
            {
                NoMatchesItem.Visibility = BarItemVisibility.Always;
            }
        }
        catch (Exception ex) when (ex.IsOperationCanceled())
        {
            // ignore if search was canceled
        }
        catch (Exception ex)
        {
            // Any failure other than cancellation is reported against the parent form.
            GeneralExceptionHandling.Handle(ex, FindForm());
        }
        finally
        {
            // Restores Close and hides Cancel, hides the spinner, stops the animation, and
            // releases the semaphore so the next waiting search can proceed.
            this.SetCloseButtonVisibility(true);
            this.SetCancelButtonVisibility(false);
            SearchingItem.Visibility = BarItemVisibility.Never;
            iconRefreshTimer.Stop();
            this.searchingMutex.Release();
        }
    }

    /// <summary>
    /// closeButton stays null until OnSearchEditValueChanged has found it, and then this does
    /// nothing.
    /// </summary>
    private void SetCloseButtonVisibility(bool visible)
    {
        if (closeButton != null)
        {
            closeButton.Visible = visible;
        }
    }

    /// <summary>
    /// cancelButton stays null until OnSearchEditValueChanged has found it, and then this does
    /// nothing.
    /// </summary>
    private void SetCancelButtonVisibility(bool visible)
    {
        if (cancelButton != null)
        {
            cancelButton.Visible = visible;
        }
    }

    /// <summary>
    /// Shows the untrimmed display name in bold with the object image, plus a second row with the
    /// parent name and image when a parent exists.
    /// </summary>
    private static SuperToolTip PrepareToolTip(IBaseMenuObject searchResult, Image objectImage, Bitmap parentImage)
    {
        SuperToolTip superToolTip = new SuperToolTip
        {
            AllowHtmlText = DevExpress.Utils.DefaultBoolean.True
        };
        var caption = new ToolTipItem
        {
            Text = "<b>" + searchResult.DisplayName + "</b>"
        };
        caption.ImageOptions.Image = objectImage;
        superToolTip.Items.Add(caption);
        if (!String.IsNullOrWhiteSpace(searchResult.ParentName))
        {
            var container = new ToolTipItem()
            {
                Text = searchResult.ParentName ?? ""
            };
            container.ImageOptions.Image = parentImage;
            superToolTip.Items.Add(container);
        }
        return superToolTip;
    }

    /// <summary>
    /// Uses a popup with a maximum height for the results. Closing it through CloseUp cancels any
    /// running search.
    /// </summary>
    protected override PopupMenu CreateSearchMenu()
    {
        var popupMenuWithMaxHeight = new PopupMenuWithMaxHeight(this.Manager)
        {
            DrawMenuSideStrip = DevExpress.Utils.DefaultBoolean.False
        };
        popupMenuWithMaxHeight.CloseUp += this.SearchMenuCloseUp;
        return popupMenuWithMaxHeight;
    }

    protected override RepositoryItemRibbonSearchEdit CreateSearchItem()
    {
        // Buffered firing with a 500 ms delay raises EditValueChanged only after typing pauses, so
        // each keystroke does not start its own search.
        RepositoryItemRibbonSearchEdit repositoryItem = new RepositoryItemRibbonSearchEdit()
        {
            NullText = "Search",
            BorderStyle = BorderStyles.NoBorder,
            AutoHeight = false,
            AllowFocused = false,
            EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered,
            EditValueChangedDelay = 500
        };
        repositoryItem.EditValueChanged += this.OnSearchEditValueChanged;
        repositoryItem.ButtonPressed += this.OnSearchEditorButtonClick;
        repositoryItem.ButtonClick += this.OnSearchEditorButtonClick;
        // Replaces the default buttons with three: a left search glyph, then Cancel and Close.
        // Both of the last two are hidden until toggled and are identified by tag.
        repositoryItem.Buttons.Clear();
        EditorButton editorButton = new EditorButton()
        {
            IsLeft = true,
            Kind = ButtonPredefines.Glyph,
            DrawBackground = false
        };
        editorButton.ImageOptions.SvgImage = DefaultSearchButtonImage;
        editorButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        repositoryItem.Buttons.Add(editorButton);
        EditorButton editorButton2 = new EditorButton()
        {
            Caption = "  Cancel",
            DrawBackground = true,
            Kind = ButtonPredefines.Glyph,
            Visible = false,
            Tag = CANCEL_BUTTON_TAG
        };
        editorButton2.ImageOptions.Location = ImageLocation.BeforeText;
        editorButton2.ImageOptions.Image = GetImageByButtonPredefines(ButtonPredefines.Undo);
        repositoryItem.Buttons.Add(editorButton2);

        EditorButton editorButton3 = new EditorButton()
        {
            Caption = "  Close",
            DrawBackground = true,
            Kind = ButtonPredefines.Glyph,
            Visible = false,
            Tag = CLOSE_BUTTON_TAG
        };
        editorButton3.ImageOptions.Location = ImageLocation.BeforeText;
        editorButton3.ImageOptions.Image = GetImageByButtonPredefines(ButtonPredefines.Undo);
        repositoryItem.Buttons.Add(editorButton3);
        return repositoryItem;
    }

    /// <summary>
    /// Paints the skin's glyph for the given predefined button into a new 24x24 bitmap and returns
    /// that bitmap for use as a button image.
    /// </summary>
    private static Image GetImageByButtonPredefines(ButtonPredefines buttonPredefines)
    {
        var imageCollection = new ImageCollection
        {
            ImageSize = new Size(24, 24)
        };
        var imageBounds = new Rectangle(Point.Empty, imageCollection.ImageSize);
        imageCollection.AddImage(new Bitmap(imageCollection.ImageSize.Width, imageCollection.ImageSize.Height));
        var graphics = Graphics.FromImage(imageCollection.Images[0]);
        var painter = EditorButtonHelper.GetPainter(BorderStyles.Default, DevExpress.LookAndFeel.UserLookAndFeel.Default, true);
        var drawArgs = new EditorButtonObjectInfoArgs(new EditorButton(buttonPredefines), AppearanceObject.ControlAppearance)
        {
            Graphics = graphics,
            Bounds = imageBounds
        };
        painter.DrawObject(drawArgs);
        graphics.Dispose();
        return imageCollection.Images[0];
    }

    /// <summary>
    /// Close clears the editor value and closes the search. Cancel only cancels the token, so the
    /// running search ends through its cancellation path and its finally block. Errors are
    /// swallowed.
    /// </summary>
    void OnSearchEditorButtonClick(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            if (!(sender is ButtonEdit str))
            {
                return;
            }
            if (e.Button.Tag?.Equals(CLOSE_BUTTON_TAG) ?? false)
            {
                (sender as ButtonEdit).EditValue = null;
                CloseSearch();
            }
            else if (e.Button.Tag?.Equals(CANCEL_BUTTON_TAG) ?? false)
            {
                searchingCancellationTokenSource?.Cancel();
            }
        }
        catch { }
    }

    /// <summary>
    /// Closes the in-place search editor, if one is active, and hides the results popup.
    /// </summary>
    private void CloseSearch()
    {
        Manager.ActiveEditItemLink?.CloseEditor();
        SearchMenu.HidePopup();
    }

    /// <summary>
    /// Closing the popup in any way stops the running search and the loader animation.
    /// </summary>
    void SearchMenuCloseUp(object sender, EventArgs e)
    {
        searchingCancellationTokenSource?.Cancel();
        iconRefreshTimer?.Stop();
    }

    /// <summary>
    /// Left empty, so this override adds no ribbon bar items to the search list; all results come
    /// from the data-layer search.
    /// </summary>
    protected override void FillItemsForSearch(List<BarItem> searchList, RibbonControl ribbon)
    {
    }
}
