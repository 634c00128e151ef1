/*
 * Builds the six home-panel tiles, one per navigation module, each with a header, a description, a
 * 24×24 icon and a link that asks the navigation controller to open the matching node. Every call
 * to Generate makes new controls and new scaled bitmaps, and the controller passed at construction
 * is captured by all six link handlers.
 */
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Enums;
using System.Drawing;
using static Brivitro.App.StewardHub.Enums.StewardHubNavigationNodeCodeEnum;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
	internal class HomePanelTilesGenerator
	{
		/// <summary>
		/// Shared by every link handler created in Generate, so tiles navigate through whichever
		/// controller this generator was built with.
		/// </summary>
		private readonly IStewardHubNavigationController stewardHubNavigationController;

		public HomePanelTilesGenerator(IStewardHubNavigationController stewardHubNavigationController)
		{
			this.stewardHubNavigationController = stewardHubNavigationController;
		}

		public HomePanelTileControl[] Generate()
		{
			// Tiles 1 to 6 follow one pattern: the icon is a new Bitmap scaled from a resource
			// image to 24×24 pixels, and LinkText is the clickable text whose handler is wired
			// right after creation.
			var tile1 = new HomePanelTileControl()
			{
				Header = "Data Domains",
				Description = "This module enables the analysis of repository coverage by linking objects to specific Data Domains && Areas. It facilitates the linking of remaining objects for comprehensive organization.",
				Icon = new Bitmap(Brivitro.Resources.Resources.data_domain_32, new Size(24, 24)),
				LinkText = "Go to Data Domains"
			};
			// The lambda captures the controller field, not a node object; a click calls
			// OpenNodeAsync with the folder code for Data Domains.
			tile1.LinkClickEvent += () => stewardHubNavigationController.OpenNodeAsync(NavigationNodeCode.DataDomainsFolder);

			var tile2 = new HomePanelTileControl()
			{
				Header = "Business Domains",
				Description = "This module enables the analysis of repository coverage by linking objects to specific Business Domains && Areas. It facilitates the linking of remaining objects for comprehensive organization.",
				Icon = new Bitmap(Brivitro.Resources.Resources.business_domain_32, new Size(24, 24)),
				LinkText = "Go to Business Domains"
			};
			tile2.LinkClickEvent += () => stewardHubNavigationController.OpenNodeAsync(NavigationNodeCode.BusinessDomainsFolder);

			var tile3 = new HomePanelTileControl()
			{
				Header = "Data Roles",
				Description = "This module enables the analysis of repository coverage by assigning <i>User</i> Custom Fields to objects. It empowers users to designate a person responsible for each object.",
				Icon = new Bitmap(Brivitro.Resources.Resources.data_roles_32, new Size(24, 24)),
				LinkText = "Go to Data Roles"
			};
			tile3.LinkClickEvent += () => stewardHubNavigationController.OpenNodeAsync(NavigationNodeCode.DataRoles);

			var tile4 = new HomePanelTileControl()
			{
				Header = "Data Model",
				Description = "This module facilitates the analysis of table coverage by ensuring the presence of keys. It allows users to create primary and foreign keys either based on suggestions or manually.",
				Icon = new Bitmap(Brivitro.Resources.Resources.suggested_erd_32, new Size(24, 24)),
				LinkText = "Go to Data Model"
			};
			tile4.LinkClickEvent += () => stewardHubNavigationController.OpenNodeAsync(NavigationNodeCode.DataModel);

			var tile5 = new HomePanelTileControl()
			{
				Header = "Glossary",
				Description = "This module facilitates Glossary analysis within the repository. It enables users to add missing terms based on imported table columns, enhancing data organization.",
				Icon = new Bitmap(Brivitro.Resources.Resources.glossary_32, new Size(24, 24)),
				LinkText = "Go to Glossary"
			};
			tile5.LinkClickEvent += () => stewardHubNavigationController.OpenNodeAsync(NavigationNodeCode.Glossary);

			var tile6 = new HomePanelTileControl()
			{
				Header = "Reference Data",
				Description = "This module facilitates the analysis of Reference Data within the repository. It enables users to create Lookups based on suggestions and link columns effectively.",
				Icon = new Bitmap(Brivitro.Resources.Resources.lookup_32, new Size(24, 24)),
				LinkText = "Go to Reference Data"
			};
			tile6.LinkClickEvent += () => stewardHubNavigationController.OpenNodeAsync(NavigationNodeCode.ReferenceData);

			// The returned order is not creation order: Business Domains (tile2) comes before Data
			// Domains (tile1), and tiles 3 to 6 follow; callers that lay tiles out by index show
			// them in this order.
			return new HomePanelTileControl[] { tile2, tile1, tile3, tile4, tile5, tile6 };
		}
	}
}
