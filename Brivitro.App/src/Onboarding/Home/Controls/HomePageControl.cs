/*
 * Renders the home page from a welcome page document that is embedded in the assembly as XML.
 * LoadPage reads that document on every call and sorts the documentations by title. It adds a bold
 * title label for each section that is visible for the current count of documentations, followed
 * by that section's body. A list section's body is a fixed-size grid in which a double click calls
 * back with the chosen documentation.
 */
using Brivitro.App.Onboarding.Home.Model;
using Brivitro.App.Onboarding.Home.Model.Sections;
using Brivitro.App.Onboarding.Home.Support;
using Brivitro.Model.Data.Documentations;
using DevExpress.Utils.Layout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Brivitro.App.Onboarding.Home.Controls
{
    /// <summary>
    /// The home page of the main window, laid out by the welcome page document the program ships
    /// (Onboarding/Home/WelcomePage.xml): its title, then each section meant for a repository with
    /// or without documentations.
    /// </summary>
    public class HomePageControl : UserControl
    {
        /// <summary>
        /// This must match the resource's full manifest name exactly, or GetManifestResourceStream
        /// finds no stream.
        /// </summary>
        private const string WelcomePageResourceName = "Brivitro.App.Onboarding.Home.WelcomePage.xml";
        private readonly TablePanel tablePanel;

        public HomePageControl()
        {
            // The single column stacks every control that AddRow adds, and AutoScroll lets a long
            // page scroll inside the control.
            tablePanel = new TablePanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 1, Name = "tablePanel" };
            Controls.Add(tablePanel);
            Name = "HomePageControl";
        }

        public static WelcomePageModel ReadWelcomePage()
        {
            // The document is read and deserialized anew on every call, and nothing is cached
            // between calls.
            using (var stream = typeof(HomePageControl).Assembly.GetManifestResourceStream(WelcomePageResourceName))
            {
                return (WelcomePageModel)new XmlSerializer(typeof(WelcomePageModel)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Fills the page for the repository's documentations; a documentation in its list is opened
        /// with a double click.
        /// </summary>
        public void LoadPage(IEnumerable<DocumentationForMenuObject> databases, Action<DocumentationForMenuObject> openDatabase)
        {
            var page = ReadWelcomePage();
            // Sorting once here means the grid rows and the Take below both work on titles in
            // order.
            var databaseList = databases.OrderBy(x => x.Title).ToList();
            AddRow(new Label { Name = "titleLabel", Text = page.Title, AutoSize = true, Font = new Font(Font.FontFamily, 16f) });
            // The flag passed to IsVisible is true when at least one documentation exists. Nothing
            // is removed first, so each LoadPage call appends its rows after those already on the
            // panel.
            foreach (var section in page.Sections.Where(x => x.IsVisible(databaseList.Count > 0)))
            {
                AddRow(new Label { Text = section.Title, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                // Any other section type, such as a links section, gets only its title row here.
                if (section is NoUserDatabasesSection noDatabasesSection)
                {
                    AddRow(new Label { Text = noDatabasesSection.Text, AutoSize = true });
                }
                else if (section is DatabasesListSection databasesSection)
                {
                    // A null RowsCount shows the whole list. For example, seven documentations
                    // with RowsCount 5 show the first five titles.
                    AddRow(CreateDatabasesGrid(databaseList.Take(databasesSection.RowsCount ?? databaseList.Count).ToList(), openDatabase));
                }
            }
        }

        private GridControl CreateDatabasesGrid(List<DocumentationForMenuObject> databases, Action<DocumentationForMenuObject> openDatabase)
        {
            var gridView = new GridView();
            // The height grows by 22 pixels per row on a 24-pixel base, so three documentations
            // give 24 + 66 = 90 pixels.
            var gridControl = new GridControl { Name = "databasesGridControl", MainView = gridView, Width = 480, Height = 24 + 22 * databases.Count };
            gridView.Columns.AddVisible(nameof(DocumentationForMenuObject.Title), "Documentation");
            gridControl.DataSource = databases;
            gridControl.DoubleClick += (s, e) =>
            {
                var database = ActionsSupport.GetRowDataUnderCursor<DocumentationForMenuObject>(gridView);
                // When no row lies under the cursor the lookup gives null, and the double click
                // does nothing.
                if (database != null)
                {
                    openDatabase(database);
                }
            };
            // Wheel events over the grid go to ScrollHandler together with the outer panel.
            gridControl.MouseWheel += (s, e) => ScrollHandler.HandleMouseWheel(e, gridControl, tablePanel);
            return gridControl;
        }

        private void AddRow(Control control)
        {
            // The margin is 12 pixels left and right, 8 pixels above and 0 below, which spaces
            // each row from the one before it.
            control.Margin = new Padding(12, 8, 12, 0);
            tablePanel.Controls.Add(control);
        }
    }
}
