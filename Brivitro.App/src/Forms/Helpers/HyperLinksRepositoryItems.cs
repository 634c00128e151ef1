/*
 * Builds and caches DevExpress hyperlink repository editors for navigation nodes, and answers
 * hit-tests on grid and tree list cells that tell whether the mouse is over an editor's context
 * image or its linked text, so callers can show tooltips. GetHyperLinkEditor picks an editor kind
 * from the node's type and custom info, and each kind is cached in a static dictionary or field
 * under a key built from that info. Every editor created here wires OpenLink to one shared
 * handler, which passes the node data to the navigation controller stored by Setup. Until Setup
 * has run, OpenNode skips navigation because the controller is null.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Validation;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Helpers
{
	public static class HyperLinksRepositoryItems
	{
		/// <summary>
		/// One editor instance, created on first request, shared by every glossary node.
		/// </summary>
		private static RepositoryItemJiraLabelHyperLinkEdit glossaryEditor = null;
		/// <summary>
		/// Set only through Setup, and read with a null-conditional call in OpenNode.
		/// </summary>
		private static INavigationController NavigationController { get; set; }

		public static void Setup(INavigationController navigationController)
		{
			NavigationController = navigationController;
		}

		/// <summary>
		/// Grid overload. The grid reports the hit point in view coordinates, so it is shifted by
		/// the cell's origin before being compared with editor bounds: a hit at (120, 45) in a cell
		/// at (100, 40) becomes (20, 5).
		/// </summary>
		public static bool ToolTipOnEditorImage(GridHitInfo hitInfo, out NodeData nodeData)
		{
			nodeData = null;
			if (hitInfo.HitTest == GridHitTest.RowCell)
			{
				GridViewInfo viewInfo = hitInfo.View.GetViewInfo() as GridViewInfo;
				GridCellInfo cellInfo = viewInfo.GetGridCellInfo(hitInfo);

				System.Drawing.Point hitPoint = hitInfo.HitPoint;
				hitPoint.Offset(-cellInfo.Bounds.X, -cellInfo.Bounds.Y);

				JiraLabelHyperLinkEditViewInfo hyperLinkEditViewInfo = cellInfo.ViewInfo as JiraLabelHyperLinkEditViewInfo;
				if (hyperLinkEditViewInfo != null)
				{
					// An editor without a context image has nothing to hover over, so no node is
					// reported.
					if (hyperLinkEditViewInfo.ContextImage == null)
					{
						nodeData = null;
						return false;
					}

					NodeForHyperLinkEdit nodeForHyperLinkEdit;

					nodeForHyperLinkEdit = hyperLinkEditViewInfo.EditValue as NodeForHyperLinkEdit;

					// The node is filled in before the bounds test, so a false result can still
					// carry the cell's node data.
					nodeData = nodeForHyperLinkEdit?.NodeData;

					if (hyperLinkEditViewInfo.ContextImageBounds.Contains(hitPoint))
					{
						return true;
					}
				}
				else
				{
					// Token editors can hold several objects, so the token view info decides which
					// token image, if any, is under the point and returns its node.
					ObjectsTokenEditViewInfo objectsTokenEditViewInfo = cellInfo.ViewInfo as ObjectsTokenEditViewInfo;
					if (objectsTokenEditViewInfo != null)
					{
						if (objectsTokenEditViewInfo.CursorOverTokenImage(hitPoint, out NodeData nodeDataToReturn))
						{
							nodeData = nodeDataToReturn;
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Tree list overload. Unlike the grid overload, the mouse point is passed to the bounds
		/// test as given, without subtracting the cell origin.
		/// </summary>
		public static bool ToolTipOnEditorImage(TreeListHitInfo hitInfo, out NodeForHyperLinkEdit nodeForHyperLinkEdit)
		{
			nodeForHyperLinkEdit = null;
			if (hitInfo.InRowCell)
			{
				JiraLabelHyperLinkEditViewInfo hyperLinkEditViewInfo = hitInfo.HitTest.CellInfo.EditorViewInfo as JiraLabelHyperLinkEditViewInfo;
				if (hyperLinkEditViewInfo == null)
				{
					nodeForHyperLinkEdit = null;
					return false;
				}

				if (hyperLinkEditViewInfo.ContextImage == null)
				{
					nodeForHyperLinkEdit = null;
					return false;
				}

				nodeForHyperLinkEdit = hyperLinkEditViewInfo.EditValue as NodeForHyperLinkEdit;

				System.Drawing.Point hitPoint = hitInfo.MousePoint;

				if (hyperLinkEditViewInfo.ContextImageBounds.Contains(hitPoint))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true only when the point lies on linked text. For a label hyperlink cell the out
		/// value is set even when the result is false, while a token cell yields a node only if it
		/// has node data.
		/// </summary>
		public static bool ToolTipOnEditorText(GridHitInfo hitInfo, out NodeForHyperLinkEdit nodeForHyperLinkEdit)
		{
			nodeForHyperLinkEdit = null;
			if (hitInfo.HitTest == GridHitTest.RowCell)
			{
				GridViewInfo viewInfo = hitInfo.View.GetViewInfo() as GridViewInfo;
				GridCellInfo cellInfo = viewInfo.GetGridCellInfo(hitInfo);

				System.Drawing.Point hitPoint = hitInfo.HitPoint;
				hitPoint.Offset(-cellInfo.Bounds.X, -cellInfo.Bounds.Y);

				JiraLabelHyperLinkEditViewInfo hyperLinkEditViewInfo = cellInfo.ViewInfo as JiraLabelHyperLinkEditViewInfo;
				if (hyperLinkEditViewInfo != null)
				{
					nodeForHyperLinkEdit = hyperLinkEditViewInfo.EditValue as NodeForHyperLinkEdit;

					if (hyperLinkEditViewInfo.LocationOverHyperlinkedText(hitPoint))
					{
						return true;
					}
				}
				else
				{
					ObjectsTokenEditViewInfo objectsTokenEditViewInfo = cellInfo.ViewInfo as ObjectsTokenEditViewInfo;
					if (objectsTokenEditViewInfo != null)
					{
						NodeForHyperLinkEdit nodeForHyperLinkEditToReturn = objectsTokenEditViewInfo.GetHyperlinkedNodeForHyperLinkEdit(hitPoint);
						if (nodeForHyperLinkEditToReturn != null && nodeForHyperLinkEditToReturn.NodeData != null)
						{
							nodeForHyperLinkEdit = nodeForHyperLinkEditToReturn;
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Tree list counterpart of the text test, again using the mouse point without offsetting
		/// it by the cell bounds.
		/// </summary>
		public static bool ToolTipOnEditorText(TreeListHitInfo hitInfo, out NodeForHyperLinkEdit nodeForHyperLinkEdit)
		{
			nodeForHyperLinkEdit = null;
			if (hitInfo.InRowCell)
			{
				JiraLabelHyperLinkEditViewInfo hyperLinkEditViewInfo = hitInfo.HitTest.CellInfo.EditorViewInfo as JiraLabelHyperLinkEditViewInfo;
				if (hyperLinkEditViewInfo == null)
				{
					nodeForHyperLinkEdit = null;
					return false;
				}

				nodeForHyperLinkEdit = hyperLinkEditViewInfo.EditValue as NodeForHyperLinkEdit;

				System.Drawing.Point hitPoint = hitInfo.MousePoint;

				if (hyperLinkEditViewInfo.LocationOverHyperlinkedText(hitPoint))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// One cache per editor category, so nodes that share a key share one editor and its image.
		/// Nothing in this class removes entries.
		/// </summary>
		private static readonly Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit> documentationsEditors = new Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit>();
		private static readonly Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit> objectsEditors = new Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit>();
		private static readonly Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit> termsEditors = new Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit>();
		private static readonly Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit> domainValuesEditors = new Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit>();
		private static readonly Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit> linkedSourcesEditors = new Dictionary<string, RepositoryItemJiraLabelHyperLinkEdit>();


		/// <summary>
		/// A matched case may still break out of the switch when its custom info has the wrong
		/// shape, and then the ObjectImageInfo check below applies to it like any other type. For
		/// example, a Term whose CustomInfo is an empty string skips the term editor, is not an
		/// ObjectImageInfo, and so gets null.
		/// </summary>
		public static RepositoryItemJiraLabelHyperLinkEdit GetHyperLinkEditor(NodeData nodeData)
		{
			switch (nodeData.Type)
			{
				case SharedObjectTypeEnum.ObjectType.LinkedSource:
					if (nodeData.CustomInfo is LinkedSourceImageInfo)
					{
						LinkedSourceImageInfo linkedSourceImageInfo = (LinkedSourceImageInfo)nodeData.CustomInfo;
						return GetLinkedSourceHyperLinkEditor(linkedSourceImageInfo);
					}
					break;
				case SharedObjectTypeEnum.ObjectType.Database:
				case SharedObjectTypeEnum.ObjectType.Documentation:
					if (nodeData.CustomInfo is SharedDatabaseTypeEnum.DatabaseType)
					{
						SharedDatabaseTypeEnum.DatabaseType database = (SharedDatabaseTypeEnum.DatabaseType)nodeData.CustomInfo;
						return GetDocumentationHyperLinkEditor(database.TypeToString());
					}
					break;
				case SharedObjectTypeEnum.ObjectType.Domain:
					return GetDomainHyperLinkEditor(nodeData.Class);
				case SharedObjectTypeEnum.ObjectType.TermsGlossary:
					return GetGlossaryHyperLinkEditor();
				case SharedObjectTypeEnum.ObjectType.Term:
					if (nodeData.CustomInfo != null && !String.IsNullOrEmpty(nodeData.CustomInfo.ToString()))
					{
						return GetTermHyperLinkEditor(nodeData.CustomInfo.ToString());
					}
					break;
			}

			if (nodeData.CustomInfo is ObjectImageInfo)
			{
				ObjectImageInfo imageInfo = (ObjectImageInfo)nodeData.CustomInfo;
				return GetObjectHyperLinkEditor(imageInfo);
			}

			return null;
		}

		public static RepositoryItemJiraLabelHyperLinkEdit GetDomainHyperLinkEditor(SharedDatabaseClassEnum.DatabaseClass? databaseClass)
		{
			// A nullable class is reduced to a string identifier, and domain editors are cached
			// under that identifier.
			string key = SharedDatabaseClassEnum.GetManualTypeIdentificator(databaseClass);

			return domainValuesEditors.AddOrGet(key, CreateDomainHyperLinkEditor);
		}

		public static RepositoryItemJiraLabelHyperLinkEdit GetObjectHyperLinkEditor(ObjectImageInfo imageInfo)
		{
			// The key joins the four image fields with underscores, e.g. type "TABLE", subtype "",
			// source "USER", status "ACTIVE" gives "TABLE__USER_ACTIVE", so objects that share all
			// four values share one editor.
			string key = $"{imageInfo.ObjectType}_{imageInfo.ObjectSubtype}_{imageInfo.ObjectSource}_{imageInfo.ObjectStatus}";

			// The factory ignores its argument and builds from the captured image info, which is
			// only used when the key is not cached yet.
			return objectsEditors.AddOrGet(key, _ => CreateObjectHyperLinkEditor(imageInfo.ObjectType, imageInfo.ObjectSubtype, imageInfo.ObjectSource, imageInfo.ObjectStatus));
		}

		public static RepositoryItemJiraLabelHyperLinkEdit GetTermHyperLinkEditor(string termTypeTitle)
		{
			return termsEditors.AddOrGet(termTypeTitle, CreateTermHyperLinkEditor);
		}

		/// <summary>
		/// Lazily creates the glossary editor on first call and returns the same instance
		/// afterwards.
		/// </summary>
		public static RepositoryItemJiraLabelHyperLinkEdit GetGlossaryHyperLinkEditor()
		{
			if (glossaryEditor == null)
			{
				glossaryEditor = CreateGlossaryHyperLinkEditor();
			}

			return glossaryEditor;
		}

		public static RepositoryItemJiraLabelHyperLinkEdit GetDocumentationHyperLinkEditor(string documentationType)
		{
			return documentationsEditors.AddOrGet(documentationType, CreateDocumentationHyperLinkEditor);
		}

		public static RepositoryItemJiraLabelHyperLinkEdit GetLinkedSourceHyperLinkEditor(LinkedSourceImageInfo linkedSourceImageInfo)
		{
			// Linked source editors are keyed by source database type and source, the two values
			// that choose the icon.
			string key = linkedSourceImageInfo.SourceDatabaseType + "_" + linkedSourceImageInfo.Source;
			return linkedSourcesEditors.AddOrGet(key, _ => CreateLinkedSourceHyperLinkEditor(linkedSourceImageInfo));
		}

		/// <summary>
		/// Each Create method follows the same shape: a near-aligned context image chosen for the
		/// category, plus OpenLink wired to the shared handler, so clicking any cached editor goes
		/// through OpenNode.
		/// </summary>
		private static RepositoryItemJiraLabelHyperLinkEdit CreateLinkedSourceHyperLinkEditor(LinkedSourceImageInfo linkedSourceImageInfo)
		{
			var repositoryItemEdit = new RepositoryItemJiraLabelHyperLinkEdit()
			{
				ContextImageOptions =
				{
					Alignment = ContextImageAlignment.Near
				}
			};

			repositoryItemEdit.ContextImageOptions.Image = IconsSupport.GetLinkedSourceSourceDBImage(linkedSourceImageInfo.SourceDatabaseType, UserTypeEnum.ObjectToType(linkedSourceImageInfo.Source));

			repositoryItemEdit.OpenLink += HyperLinkEditOpenLink;

			return repositoryItemEdit;
		}

		private static RepositoryItemJiraLabelHyperLinkEdit CreateGlossaryHyperLinkEditor()
		{
			var repositoryItemEdit = new RepositoryItemJiraLabelHyperLinkEdit()
			{
				ContextImageOptions =
				{
					Alignment = ContextImageAlignment.Near
				}
			};

			repositoryItemEdit.ContextImageOptions.Image = Resources.Resources.glossary_16;

			repositoryItemEdit.OpenLink += HyperLinkEditOpenLink;

			return repositoryItemEdit;
		}

		private static RepositoryItemJiraLabelHyperLinkEdit CreateDocumentationHyperLinkEditor(string documentationType)
		{
			var repositoryItemEdit = new RepositoryItemJiraLabelHyperLinkEdit()
			{
				ContextImageOptions =
				{
					Alignment = ContextImageAlignment.Near
				}
			};

			repositoryItemEdit.ContextImageOptions.Image = IconsSupport.GetDatabaseIconByName16(SharedDatabaseTypeEnum.StringToType(documentationType));

			repositoryItemEdit.OpenLink += HyperLinkEditOpenLink;

			return repositoryItemEdit;
		}

		private static RepositoryItemJiraLabelHyperLinkEdit CreateDomainHyperLinkEditor(string domainType)
		{
			// Domain editors differ from the others by enabling HTML drawing, turning off auto
			// height, and setting the image through ContextImage in the initializer.
			var repositoryItemEdit = new RepositoryItemJiraLabelHyperLinkEdit()
			{
				AllowHtmlDraw = DefaultBoolean.True,
				AutoHeight = false,
				ContextImageOptions =
				{
					Alignment = ContextImageAlignment.Near
				},
				ContextImage = DomainsHelper.GetImageByType(domainType)
			};

			repositoryItemEdit.OpenLink += HyperLinkEditOpenLink;

			LengthValidation.SetDataTypeLength(repositoryItemEdit);

			return repositoryItemEdit;
		}

		/// <summary>
		/// No caller in this class passes showImage, so object editors built here always get an
		/// icon from the four object fields.
		/// </summary>
		private static RepositoryItemJiraLabelHyperLinkEdit CreateObjectHyperLinkEditor(string objectType, string objectSubtype, string objectSource, string objectStatus, bool showImage = true)
		{
			var repositoryItemEdit = new RepositoryItemJiraLabelHyperLinkEdit()
			{
				AllowHtmlDraw = DefaultBoolean.True,
				AutoHeight = false
			};

			if (showImage)
			{
				repositoryItemEdit.ContextImageOptions.Alignment = ContextImageAlignment.Near;
				repositoryItemEdit.ContextImageOptions.Image = IconsSupport.GetObjectIcon(objectType, objectSubtype, objectSource, objectStatus);
			}

			repositoryItemEdit.OpenLink += HyperLinkEditOpenLink;

			return repositoryItemEdit;
		}

		private static RepositoryItemJiraLabelHyperLinkEdit CreateTermHyperLinkEditor(string termTypeTitle)
		{
			var repositoryItemEdit = new RepositoryItemJiraLabelHyperLinkEdit()
			{
				ContextImageOptions =
				{
					Alignment = ContextImageAlignment.Near
				}
			};

			repositoryItemEdit.ContextImageOptions.Image = GlossaryClassSupport.GetTermIcon(termTypeTitle, true);

			repositoryItemEdit.OpenLink += HyperLinkEditOpenLink;

			return repositoryItemEdit;
		}

		/// <summary>
		/// Converts the clicked editor value to a node and opens it. Any exception is reported
		/// without an owner form, because the sender may not be a control.
		/// </summary>
		private static void HyperLinkEditOpenLink(object sender, OpenLinkEventArgs e)
		{
			try
			{
				Control ownerControl = sender as Control;
				NodeForHyperLinkEdit nodeForHyperLinkEdit = e.EditValue as NodeForHyperLinkEdit;

				OpenNode(ownerControl, nodeForHyperLinkEdit);
			}
			catch (Exception ex)
			{
				GeneralExceptionHandling.Handle(ex, null);
			}
		}

		/// <summary>
		/// Drawing of the main control is suspended only when there is node data to open.
		/// ResumeDrawing runs only if SuspendDrawing returned true, and it sits in finally so a
		/// failing navigation still restores drawing. Errors are reported against the owner's form
		/// when one can be found.
		/// </summary>
		public static void OpenNode(Control ownerControl, NodeForHyperLinkEdit nodeToOpen)
		{
			bool prevState = false;
			try
			{
				if (nodeToOpen != null)
				{
					NodeForHyperLinkEdit node = nodeToOpen;
					if (node.NodeData != null)
					{
						prevState = BrivitroDesktop.MainControl.SuspendDrawing();

						NavigationController?.OpenNodeByNodeData(node.NodeData);
					}
				}
			}
			catch (Exception ex)
			{
				GeneralExceptionHandling.Handle(ex, ownerControl?.FindForm());
			}
			finally
			{
				if (prevState)
				{
					BrivitroDesktop.MainControl.ResumeDrawing();
				}
			}
		}
	}
}
