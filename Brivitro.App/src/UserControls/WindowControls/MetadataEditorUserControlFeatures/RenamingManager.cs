/*
 * Applies in-place renames from the metadata tree. StartRenamingFocusedNode checks the focused
 * node and opens its editor, and UpdateTitle takes the edited text, picks a handler by object
 * type, then refreshes the editor and closes tree editing. Most handlers skip unchanged values,
 * save the new name or title through a repository or service, write history where it applies, make
 * the user follow the object, notify followers, copy the values onto the tree node and tell the
 * object viewer and navigation controller; linked sources only save and update the node and views.
 * Table and procedure text is split by the regex constants at the end and then adjusted by
 * ParseNewNameForNormalObject.
 */
using Brivitro.App.Community.Services;
using Brivitro.App.Databases.Services;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Notifications;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;
using System;
using System.Text.RegularExpressions;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.App.Helpers.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
	public class RenamingManager : IRenamingManager
	{
		private readonly MenuTreeList menuTreeList;
		private readonly INavigationController navigationController;
		private readonly IMetadataEditorUserControl metadataEditorUserControl;
		private readonly IDatabaseUpdateService databaseUpdateService;
		private readonly ITermsUpdatingService termsUpdatingService;
		private readonly IHistoryService historyService;
		private readonly IHistoryInserterService historyInserterService;
		private readonly IObjectViewer objectViewer;
		private readonly DomainUpdatingService domainsService;
		private readonly IExceptionHandler exceptionHandler;
		
		/// <summary>
		/// Takes the tree, views and update services from the caller, but builds the domain service
		/// and the error handler itself from the shared StaticData units of work and the main form.
		/// </summary>
		public RenamingManager(MenuTreeList menuTreeList, IHistoryInserterService historyInserterService, 
			INavigationController navigationController, IObjectViewer objectViewer,  IMetadataEditorUserControl metadataEditorUserControl, IDatabaseUpdateService databaseUpdateService, ITermsUpdatingService termsUpdatingService)
		{
			this.menuTreeList = menuTreeList;
			this.historyInserterService = historyInserterService;
			this.navigationController = navigationController;
			this.metadataEditorUserControl = metadataEditorUserControl;
			this.databaseUpdateService = databaseUpdateService;
			this.termsUpdatingService = termsUpdatingService;
			this.objectViewer = objectViewer;
			domainsService = new DomainUpdatingService(StaticData.UnitOfWork, StaticData.ConcurrentUnitOfWorkFactory);
			exceptionHandler = new DefaultDesktopHandler(BrivitroDesktop.MainForm);
		}

		/// <summary>
		/// Starts tree editing on the focused node only when a node is focused, its object type
		/// allows renaming on the tree, and the metadata editor's pending-changes check returns
		/// true; any failed check leaves editing off.
		/// </summary>
		public void StartRenamingFocusedNode()
		{
			DBTreeNode dBTreeNode = menuTreeList.FocusedDBTreeNode;
			if (dBTreeNode == null)
			{
				return;
			}
			if (!ObjectTypeHelper.GetUISupport(dBTreeNode.ObjectType).CanBeRenamedOnTree)
			{
				return;
			}
			// Checked last, so this check runs only for nodes that could actually be renamed.
			if (!metadataEditorUserControl.ContinueAfterPossibleChanges())
			{
				return;
			}
			menuTreeList.StartRenaming();
		}

		/// <summary>
		/// Applies the editor's text only while the editor is active and a node is focused.
		/// </summary>
		public void UpdateTitle(TextEdit textEdit)
		{
			if (textEdit.IsEditorActive)
			{
				var newTitle = textEdit.Text;
				var dbTreeNode = menuTreeList.FocusedDBTreeNode;
				if (dbTreeNode != null)
				{
					// Blank or whitespace text puts the node's Name back into the editor and
					// returns at once, before the refresh and the switch-off of tree editing
					// below.
					if (String.IsNullOrWhiteSpace(newTitle))
					{
						textEdit.Text = dbTreeNode.Name;
						return;
					}
					// Databases and external data, areas and domains change their title; terms,
					// lookups and linked sources take the name path; any other type is renamed
					// only when its support data marks it as a regular object, and is otherwise
					// ignored.
					switch (dbTreeNode.ObjectType)
					{
						case SharedObjectTypeEnum.ObjectType.Database:
						case SharedObjectTypeEnum.ObjectType.External_data:
							UpdateDatabaseTitle(newTitle, dbTreeNode);
							break;
						case SharedObjectTypeEnum.ObjectType.Area:
							UpdateAreaTitle(newTitle, dbTreeNode);
							break;
						case SharedObjectTypeEnum.ObjectType.Domain:
							UpdateDomainTitle(newTitle, dbTreeNode);
							break;
						case SharedObjectTypeEnum.ObjectType.Term:
						case SharedObjectTypeEnum.ObjectType.Lookup:
						case SharedObjectTypeEnum.ObjectType.LinkedSource:
							UpdateRegularObjectName(newTitle, dbTreeNode);
							break;
						default:
							if (ObjectTypeHelper.GetSupport(dbTreeNode.ObjectType).IsRegularObject == true)
							{
								UpdateRegularObjectName(newTitle, dbTreeNode);
							}
							break;
					}
				}
			}
			// Runs whether or not a rename was applied, including when the editor was inactive or
			// no node was focused.
			this.metadataEditorUserControl.Refresh();
			this.menuTreeList.SwitchOffEditablitity();
		}
		
		/// <summary>
		/// Explicit cases handle terms, lookups and linked sources, then the table-like and
		/// procedure-like checks run; a type matching neither is left unchanged.
		/// </summary>
		private void UpdateRegularObjectName(string newName, DBTreeNode dbTreeNode)
		{
			switch (dbTreeNode.ObjectType)
			{
				case SharedObjectTypeEnum.ObjectType.Term:
					RenameTermNode(newName, dbTreeNode);
					break;
				case SharedObjectTypeEnum.ObjectType.Lookup:
					RenameLookupNode(newName, dbTreeNode);
					break;
				case SharedObjectTypeEnum.ObjectType.LinkedSource:
					RenameLinkedSourceNode(newName, dbTreeNode);
					break;
				default:
					if (SharedObjectTypeEnum.IsTableLikeObject(dbTreeNode.ObjectType))
					{
						RenameTableNode(newName, dbTreeNode);
					}
					else if (SharedObjectTypeEnum.IsProcedureLikeObject(dbTreeNode.ObjectType))
					{
						RenameProcedureLikeNode(newName, dbTreeNode);
					}
					break;
			}
		}

		private void UpdateDatabaseTitle(string newTitle, DBTreeNode dbTreeNode)
		{
			if (dbTreeNode.Title == newTitle)
			{
				return;
			}
			databaseUpdateService.UpdateTitle(dbTreeNode?.Id, newTitle);
			// History is keyed by the node's ContainerId here, while the area and domain paths use
			// the node Id.
			this.historyInserterService.InsertHistoryRow(dbTreeNode.ContainerId, newTitle, dbTreeNode.ObjectType);

			var followingService = new FollowingService(StaticData.UnitOfWork);
			followingService.StartFollowingObject(dbTreeNode.ObjectType, dbTreeNode.Id);

			var notificationsSenderService = new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory);
			notificationsSenderService.SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, dbTreeNode.ObjectType, dbTreeNode.ContainerClass);

			// The node keeps its old title until saving and the history row are done, so an
			// exception in those calls leaves the tree showing the old title.
			dbTreeNode.Title = newTitle;
			this.objectViewer.AfterRenamingNode(dbTreeNode);
			this.navigationController.AfterRenamingNode(dbTreeNode);
			// Only the database path refreshes the search controller's database list.
			SearchController.RefreshSearchDatabases();
		}

		/// <summary>
		/// Same sequence as the database path, but saved through the domain service built in the
		/// constructor, with history keyed by the node Id and no search refresh.
		/// </summary>
		private void UpdateDomainTitle(string newTitle, DBTreeNode dbTreeNode)
		{
			if (dbTreeNode.Title == newTitle)
			{
				return;
			}
			domainsService.UpdateDomainTitle(dbTreeNode.Id, newTitle);
			this.historyInserterService.InsertHistoryRow(dbTreeNode.Id, newTitle, dbTreeNode.ObjectType);
			var followingService = new FollowingService(StaticData.UnitOfWork);
			followingService.StartFollowingObject(dbTreeNode.ObjectType, dbTreeNode.Id);

			var notificationsSenderService = new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory);
			notificationsSenderService.SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, SharedObjectTypeEnum.ObjectType.Domain, dbTreeNode.ContainerClass);
			dbTreeNode.Title = newTitle;
			this.objectViewer.AfterRenamingNode(dbTreeNode);
			this.navigationController.AfterRenamingNode(dbTreeNode);
		}

		/// <summary>
		/// Loads the area entity, sets its title and saves the shared unit of work directly before
		/// logging history.
		/// </summary>
		private void UpdateAreaTitle(string newTitle, DBTreeNode dbTreeNode)
		{
			if (dbTreeNode.Title == newTitle)
			{
				return;
			}
			Brivitro.Repository.EntityFrameworkModel.Models.Areas area = StaticData.UnitOfWork.Area.Get(dbTreeNode.Id);
			area.Title = newTitle;
			StaticData.UnitOfWork.Area.Update(area);
			StaticData.UnitOfWork.Save();
			this.historyInserterService.InsertHistoryRow(dbTreeNode.Id, newTitle, dbTreeNode.ObjectType);
			var followingService = new FollowingService(StaticData.UnitOfWork);
			followingService.StartFollowingObject(dbTreeNode.ObjectType, dbTreeNode.Id);

			var notificationsSenderService = new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory);
			// Passes the node's Class, where the database and domain paths pass ContainerClass.
			notificationsSenderService.SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, SharedObjectTypeEnum.ObjectType.Area, dbTreeNode.Class);
			dbTreeNode.Title = newTitle;
			this.objectViewer.AfterRenamingNode(dbTreeNode);
			this.navigationController.AfterRenamingNode(dbTreeNode);
		}

		/// <summary>
		/// Terms compare and store only the base name; the title service receives this class's
		/// exception handler, and a history row is written on every real change.
		/// </summary>
		private void RenameTermNode(string newName, DBTreeNode dbTreeNode)
		{
			if (dbTreeNode.BaseName == newName)
				{
					return;
				}
			termsUpdatingService.UpdateTermTitle(dbTreeNode.Id, newName, exceptionHandler);
			// BaseName is set before the history row is inserted, whereas the table and procedure
			// paths change the node only after a successful save.
			dbTreeNode.BaseName = newName;
			this.historyInserterService.InsertHistoryRow(dbTreeNode.ContainerId, dbTreeNode.Id, newName, null, null, dbTreeNode.ObjectType);
			var followingService = new FollowingService(StaticData.UnitOfWork);
			followingService.StartFollowingObject(SharedObjectTypeEnum.ObjectType.Term, dbTreeNode.Id);

			var notificationsSenderService = new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory);
			notificationsSenderService.SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, SharedObjectTypeEnum.ObjectType.Term);
			this.objectViewer.AfterRenamingNode(dbTreeNode);
			this.navigationController.AfterRenamingNode(dbTreeNode);
		}

		private void RenameLookupNode(string newName, DBTreeNode dbTreeNode)
		{
			// Schema parsing follows the type's HasSchema flag, but any schema found is discarded;
			// only name and title are kept.
			GetSchemaNameAndTitle(ObjectTypeHelper.GetObjectTypeNodeSupport(dbTreeNode.ObjectType).HasSchema, newName, out _, out string name, out string title);
			if (dbTreeNode.BaseName == name && dbTreeNode.Title == title)
			{
				return;
			}
			StaticData.UnitOfWork.Lookups.UpdateLookupNameTitle(dbTreeNode.Id, name, title);
			// Must run before the node's Title is overwritten below, or the comparison would
			// always be equal; only a title change is logged, not a name-only change.
			if (dbTreeNode.Title != title)
			{
				this.historyInserterService.InsertHistoryRow(dbTreeNode.ContainerId, dbTreeNode.Id, title, null, null, dbTreeNode.ObjectType);
			}
			dbTreeNode.BaseName = name;
			dbTreeNode.Title = title;
			var followingService = new FollowingService(StaticData.UnitOfWork);
			followingService.StartFollowingObject(SharedObjectTypeEnum.ObjectType.Lookup, dbTreeNode.Id);

			var notificationsSenderService = new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory);
			notificationsSenderService.SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, 
				SharedObjectTypeEnum.ObjectType.Lookup);
			this.objectViewer.AfterRenamingNode(dbTreeNode);
			this.navigationController.AfterRenamingNode(dbTreeNode);
		}
		
		/// <summary>
		/// Linked sources only save the new base name and update the node and views; no history,
		/// following or notification happens here.
		/// </summary>
		private void RenameLinkedSourceNode(string newName, DBTreeNode dbTreeNode)
		{
			if (dbTreeNode.BaseName == newName)
			{
				return;
			}
			StaticData.UnitOfWork.LinkedSources.UpdateLinkedSourceName(dbTreeNode.Id, newName);
			dbTreeNode.BaseName = newName;
			this.objectViewer.AfterRenamingNode(dbTreeNode);
			this.navigationController.AfterRenamingNode(dbTreeNode);
		}

		/// <summary>
		/// Parses schema, name and title and skips an unchanged triple; when the validator built
		/// for this container, node and type reports the schema and name as existing, it returns
		/// without saving.
		/// </summary>
		private void RenameTableNode(string newName, DBTreeNode dbTreeNode)
		{
			ParseNewNameForNormalObject(newName, dbTreeNode, out string schema, out string name, out string title);
			if (dbTreeNode.Schema == schema && dbTreeNode.BaseName == name && dbTreeNode.Title == title)
			{
				return;
			}
			var tableValidator = new TableValidator(dbTreeNode.ContainerId, dbTreeNode.Id, dbTreeNode.ObjectType);
			if (tableValidator.Exists(schema, name))
			{
				return;
			}
			
			// A node first marked auto-extracted becomes AutoAndManual before the save, so the
			// source string sent with the update carries the manual edit.
			if (dbTreeNode.Source == UserTypeEnum.UserType.AutoExtracted)
			{
				dbTreeNode.Source = UserTypeEnum.UserType.AutoAndManual;
			}
			// The result decides below whether the node and views are updated.
			bool result = StaticData.UnitOfWork.Table.UpdateManualTable(dbTreeNode.Id, schema,
					name, dbTreeNode.ExternalId, title, 
					null, null, null, SharedObjectSubtypeEnum.TypeToString(dbTreeNode.ObjectType,dbTreeNode.Subtype),
					null, false, false, 
					UserTypeEnum.TypeToString(dbTreeNode?.Source ?? 0),
					BrivitroDesktop.MainForm
					);
			// Runs whether or not the table update succeeded; any exception goes to the exception
			// handler and the rename continues.
			try
			{
				StaticData.UnitOfWork.Database.UpdateDocumentationShowSchemaFlag(dbTreeNode.ContainerId);
			}
			catch (Exception e)
			{
				exceptionHandler?.Handle(e, "Error while updating value indicating whether to show schemas:");
			}
			// A failed update returns before the node's schema, name and title change, so the tree
			// keeps showing the old values.
			if (!result)
			{
				return;
			}
			
			// Only a changed title is logged, and the check runs before Title is reassigned.
			if (dbTreeNode.Title != title)
			{
				this.historyInserterService.InsertHistoryRow(dbTreeNode.ContainerId, dbTreeNode.Id, title, null, null, dbTreeNode.ObjectType);
			}
			dbTreeNode.Schema = schema;
			dbTreeNode.BaseName = name;
			dbTreeNode.Title = title;
			
			new FollowingService(StaticData.UnitOfWork)
				.StartFollowingObject(dbTreeNode.ObjectType, dbTreeNode.Id);
			new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, dbTreeNode.ObjectType);
			objectViewer.AfterRenamingNode(dbTreeNode);
			navigationController.AfterRenamingNode(dbTreeNode);
		}
		
		/// <summary>
		/// Same steps as the table rename, using the procedure validator and UpdateManualProcedure.
		/// </summary>
		private void RenameProcedureLikeNode(string newName, DBTreeNode dbTreeNode)
		{
			ParseNewNameForNormalObject(newName, dbTreeNode, out string schema, out string name, out string title);
			if (dbTreeNode.Schema == schema && dbTreeNode.BaseName == name && dbTreeNode.Title == title)
			{
				return;
			}
			var procedureValidator = new ProcedureValidator(dbTreeNode.ContainerId, dbTreeNode.Id, dbTreeNode.ObjectType);
			if (procedureValidator.Exists(schema, name))
			{
				return;
			}
			
			if (dbTreeNode.Source == UserTypeEnum.UserType.AutoExtracted)
			{
				dbTreeNode.Source = UserTypeEnum.UserType.AutoAndManual;
			}

			bool success =StaticData.UnitOfWork.Procedure.UpdateManualProcedure(dbTreeNode.Id, schema, name, title, SharedObjectSubtypeEnum.TypeToString(dbTreeNode.ObjectType, dbTreeNode.Subtype),
					null, false, null, false, UserTypeEnum.TypeToString(dbTreeNode?.Source ?? 0),
					BrivitroDesktop.MainForm);
			try
			{
				StaticData.UnitOfWork.Database.UpdateDocumentationShowSchemaFlag(dbTreeNode.ContainerId);
			}
			catch (Exception e)
			{
				exceptionHandler?.Handle(e, "Error while updating value indicating whether to show schemas:");
			}
			if (!success)
			{
				return;
			}
			

			if (dbTreeNode.Title != title)
			{
				this.historyInserterService.InsertHistoryRow(dbTreeNode.ContainerId, dbTreeNode.Id, title, null, null, dbTreeNode.ObjectType);
			}
			dbTreeNode.Schema = schema;
			dbTreeNode.BaseName = name;
			dbTreeNode.Title = title;
			
			new FollowingService(StaticData.UnitOfWork)
				.StartFollowingObject(dbTreeNode.ObjectType, dbTreeNode.Id);
			new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(dbTreeNode.Id, dbTreeNode.ObjectType);
			objectViewer.AfterRenamingNode(dbTreeNode);
			navigationController.AfterRenamingNode(dbTreeNode);
		}

		/// <summary>
		/// Produces the schema, name and title to save for a table or procedure by parsing the text
		/// and then reconciling the result with the node's current schema and base name.
		/// </summary>
		private static void ParseNewNameForNormalObject(string newName, DBTreeNode dbTreeNode, out string parsedSchema, out string parsedName, out string parsedTitle)
		{
			bool useSchema = ObjectTypeHelper.GetObjectTypeNodeSupport(dbTreeNode.ObjectType).HasSchema;
			GetSchemaNameAndTitle(useSchema, newName, out parsedSchema, out parsedName, out parsedTitle);
			// objects with dot in name already had whole name as base name without detected schema
			// if user added schema manually then we change schema
			// otherwise we revert to base name with dot
			bool isSchemaUnknownWithBaseWithDot = String.IsNullOrEmpty(dbTreeNode.Schema) && dbTreeNode.BaseName?.Contains('.') == true;
			
			// True when the node has a schema and the new text begins with the current base name,
			// e.g. base Orders and text Orders (Sales).
			bool isUpdatingOnlyTableName = !String.IsNullOrEmpty(dbTreeNode.Schema) && newName?.StartsWith(dbTreeNode.BaseName) == true;
			// check that new name has schema in it and existing schema + dot is inside
			bool isNewNameWithOldSchema = !String.IsNullOrEmpty(dbTreeNode.Schema) && newName?.StartsWith(dbTreeNode.Schema+".") == true;
			// Example: node schema dbo and text dbo.x.Orders parse to schema dbo and name
			// x.Orders; rejoining gives dbo.x.Orders, taking off the dbo. prefix leaves x.Orders,
			// and the schema stays dbo.
			if (useSchema && isNewNameWithOldSchema)
			{
				// schema kept the same, keep old schema without modifications
				parsedName = String.IsNullOrEmpty(parsedSchema) ? parsedName : (parsedSchema + "." + parsedName);
				parsedName = parsedName.DeletePrefixIfExists(dbTreeNode.Schema + ".");
				parsedSchema = dbTreeNode.Schema; //use old schema, ignore modifications
				return;
			}

			// For types without schemas, dotted base names with no schema, or edits starting with
			// the base name, any parsed schema is joined back in front of the name and the schema
			// is cleared, so the whole dotted text stays the name.
			if (!useSchema || isSchemaUnknownWithBaseWithDot || isUpdatingOnlyTableName)
			{
				parsedName = String.IsNullOrEmpty(parsedSchema) ? parsedName : (parsedSchema + "." + parsedName); // concatenate, name is never null so concatenation is safe
				parsedSchema = null; // set schema to null
			}
		}

		/// <summary>
		/// Runs FULL_NAME_PATTERN once; without useSchema the schema comes back null and, when one
		/// was matched, is joined in front of the name. Groups that did not take part give empty
		/// strings, e.g. Orders yields name Orders, an empty title and, with useSchema, an empty
		/// schema.
		/// </summary>
		public static void GetSchemaNameAndTitle(bool useSchema, string newName, out string schema, out string name, out string title)
		{
			var match = Regex.Match(newName, FULL_NAME_PATTERN);
			schema = useSchema ? match.Groups["schema"].Value : null;
			name = useSchema || String.IsNullOrEmpty(match.Groups["schema"].Value) ? match.Groups["name"].Value : match.Groups["schema"].Value + "." + match.Groups["name"].Value;
			title = match.Groups["title"].Value;
		}
		
		/// <summary>
		/// Splits a name followed by a space and a bracketed title, e.g. Orders (Customer orders)
		/// gives name Orders and title Customer orders; text without such a bracket becomes the
		/// whole name.
		/// </summary>
		public const string NAME_TITLE_PATTERN = "(?(.+(?=\\s\\(.*\\)))(?<name>.+)\\s\\((?<title>.*)\\)|(?<name>.*))";
		/// <summary>
		/// Uses the name-and-title split only when the text ends with a space-bracketed part;
		/// otherwise, as in Orders (a) b, the whole text is the name.
		/// </summary>
		public const string ANYTHING_AFTER_BRACKTES_PATTERN = "(?(.*?\\s\\(.*?\\)(?=.*?)$)" + NAME_TITLE_PATTERN + "|(?<name>.*))";
		/// <summary>
		/// When a dot is followed by at least one character, the text up to the first dot becomes
		/// the schema and the rest is parsed by the bracket pattern; a trailing dot alone does not
		/// count.
		/// </summary>
		public const string SCHEMA_PATTERN = "(?(.*?(?=\\..+?))(?<schema>.*?)\\.";
		/// <summary>
		/// Combines both branches: dbo.Orders (Sales) gives schema dbo, name Orders and title
		/// Sales, while Orders alone takes the branch after the bar with no schema.
		/// </summary>
		public const string FULL_NAME_PATTERN = SCHEMA_PATTERN + ANYTHING_AFTER_BRACKTES_PATTERN + "|" + ANYTHING_AFTER_BRACKTES_PATTERN + ")";
	}
}
