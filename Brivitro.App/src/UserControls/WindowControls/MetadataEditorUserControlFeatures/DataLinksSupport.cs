/*
 * Opens the modal dialogs that link the object of a tree node to glossary terms, lookups, domains
 * or areas, and picks the dialog from the node's object type. Every dialog path first checks the
 * repository version after login and asks the metadata editor whether to continue past possible
 * changes; if either fails, it returns Abort without creating a form. Each form is made in a using
 * block, shown modally and disposed, and its DialogResult is returned to the caller. Any exception
 * goes to general handling with the optional owner and also yields Abort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Domains;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.MenuTree;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Shared.Enums;
using Brivitro.App.DataProfiling.Services;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;

public class DataLinksSupport
{
    /// <summary>
    /// Used only to ask about pending changes before a dialog opens and, for the glossary form, to
    /// supply its custom fields support; the services are passed on to the forms that need them.
    /// </summary>
    private readonly IMetadataEditorUserControl metadataEditorUserControl;
    private readonly IObjectViewer objectViewer;
    private readonly IUnitOfWork unitOfWork;
    private readonly IDomainLinkingService domainLinkingService;
    private readonly IDataProfilingService dataProfilingService;
    private readonly IDataProfilingManagerService dataProfilingManagerService;

    public DataLinksSupport(IMetadataEditorUserControl metadataEditorUserControl, IObjectViewer objectViewer, IUnitOfWork unitOfWork, IDomainLinkingService domainLinkingService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
    {
        this.metadataEditorUserControl = metadataEditorUserControl;
        this.objectViewer = objectViewer;
        this.unitOfWork = unitOfWork;
        this.domainLinkingService = domainLinkingService;
        this.dataProfilingService = dataProfilingService;
        this.dataProfilingManagerService = dataProfilingManagerService;
    }
    
    /// <summary>
    /// Opens the form that links objects to the term with this id. ShowDialog is skipped when
    /// SetParameters left the form disposed, but the form's DialogResult is still returned. Only an
    /// OK result makes the object viewer refresh its term links.
    /// </summary>
    private DialogResult StartAddingDataLink(int rootTermId, Form? owner = null)
    {
        try
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin() || !metadataEditorUserControl.ContinueAfterPossibleChanges())
                return DialogResult.Abort;

            using (var addLinksToTermForm = new AddLinksToTermForm())
            {
                addLinksToTermForm.SetParameters(rootTermId);
                if (!addLinksToTermForm.IsDisposed)
                    addLinksToTermForm.ShowDialog();
                if (addLinksToTermForm.DialogResult == DialogResult.OK)
                    objectViewer.ObjectsLinkedToTerm();
                return addLinksToTermForm.DialogResult;
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, owner);
            return DialogResult.Abort;
        }
    }

    private DialogResult StartAddingLinksToLookup(int lookupId, Form? owner = null)
    {
        try
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin() || !metadataEditorUserControl.ContinueAfterPossibleChanges())
                return DialogResult.Abort;

            using (var addLinkToTermForm = new AddLinksToLookupForm(dataProfilingService, dataProfilingManagerService))
            {
                addLinkToTermForm.SetParameters(lookupId, null);
                if (!addLinkToTermForm.IsDisposed)
                    addLinkToTermForm.ShowDialog();

                // Runs after the dialog whatever its result, so the viewer's lookup links are
                // refreshed even when the user cancels or the form was never shown.
                objectViewer.ObjectsLinkToLookup();

                return addLinkToTermForm.DialogResult;
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, owner);
            return DialogResult.Abort;
        }
    }

    /// <summary>
    /// Unlike the term and lookup paths, this one refreshes nothing in the object viewer and only
    /// returns the dialog result.
    /// </summary>
    private DialogResult StartAddingLinksToDomain(int domainId, Form? owner = null)
    {
        try
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin() || !metadataEditorUserControl.ContinueAfterPossibleChanges())
                return DialogResult.Abort;

            using (var form = new AddLinksToDomainForm(unitOfWork, domainLinkingService))
            {
                form.SetParameters(domainId);
                if (!form.IsDisposed)
                    form.ShowDialog();

                return form.DialogResult;
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, owner);
            return DialogResult.Abort;
        }
    }

    /// <summary>
    /// Like the domain path, it only returns the dialog result and triggers no viewer refresh.
    /// </summary>
    private DialogResult StartAddingLinksToArea(int areaId, Form? owner = null)
    {
        try
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin() || !metadataEditorUserControl.ContinueAfterPossibleChanges())
                return DialogResult.Abort;

            using (var form = new AddLinksToAreaForm())
            {
                form.SetParameters(areaId);
                if (!form.IsDisposed)
                    form.ShowDialog();

                return form.DialogResult;
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, owner);
            return DialogResult.Abort;
        }
    }

    /// <summary>
    /// A null node gives None and an unhandled type gives Cancel. Term, Lookup, Domain and Area are
    /// tested before IsTermLinkable, so those four types always get their own dialogs. For example,
    /// a node of any other linkable type opens the glossary form with no element id and no element
    /// types.
    /// </summary>
    public DialogResult StartAddingDataLink(DBTreeNode dbTreeNode, Form? owner = null)
    {
        if (dbTreeNode == null)
        {
            return DialogResult.None;
        }

        if (dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Term)
        {
            return StartAddingDataLink(dbTreeNode.Id, owner);
        }
        else if (dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Lookup)
        {
            return StartAddingLinksToLookup(dbTreeNode.Id, owner);
        }
        else if (dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Domain)
        {
            return StartAddingLinksToDomain(dbTreeNode.Id, owner);
        }
        else if (dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Area)
        {
            return StartAddingLinksToArea(dbTreeNode.Id, owner);
        }
        else if (SharedObjectTypeEnum.IsTermLinkable(dbTreeNode.ObjectType))
        {
            return StartAddingLinkToTerm(SharedObjectTypeEnum.TypeToString(dbTreeNode.ObjectType), dbTreeNode.Id, null, null, dbTreeNode.ShowSchema, owner);
        }
        else
        {
            return DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Wraps the single element type in a one-item array, so a null element type becomes an array
    /// holding null, not a null sequence.
    /// </summary>
    public DialogResult StartAddingLinkToTerm(DBTreeNode node, string objectType, int? elementId, string? elementType, Form? owner = null) => StartAddingLinkToTerm(node, objectType, elementId, new string?[] { elementType }, owner);

    /// <summary>
    /// Returns Cancel, with no license check and no dialog, when the node's type isn't
    /// term-linkable. The objectType string passed in, not the node's own type, is what goes to the
    /// form.
    /// </summary>
    private DialogResult StartAddingLinkToTerm(DBTreeNode dbTreeNode, string objectType, int? elementId, IEnumerable<string?>? elementTypes, Form? owner = null)
    {
        if (!SharedObjectTypeEnum.IsTermLinkable(dbTreeNode.ObjectType))
        {
            return DialogResult.Cancel;
        }

        return StartAddingLinkToTerm(objectType, dbTreeNode.Id, elementId, elementTypes, dbTreeNode.ShowSchema, owner);
    }

    /// <summary>
    /// Unlike the other dialogs, ShowDialog here runs without an IsDisposed check. The schema flag
    /// and the editor's custom fields support go to the form, and only an OK result refreshes the
    /// viewer's term links.
    /// </summary>
    public DialogResult StartAddingLinkToTerm(string objectType, int objectId, int? elementId, IEnumerable<string?>? elementTypes,
        bool contextShowSchema, Form? owner = null)
    {
        try
        {
            if (!Licenses.CheckRepositoryVersionAfterLogin() || !metadataEditorUserControl.ContinueAfterPossibleChanges())
                return DialogResult.Abort;

            using (var linkObjectWithTermForm = new AddLinkToGlossaryForm())
            {
                linkObjectWithTermForm.SetParameters(objectType, objectId, elementId, elementTypes, metadataEditorUserControl.CustomFieldsSupport, contextShowSchema);
                linkObjectWithTermForm.ShowDialog();
                if (linkObjectWithTermForm.DialogResult == DialogResult.OK)
                    objectViewer.ObjectsLinkedToTerm();
                return linkObjectWithTermForm.DialogResult;
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, owner);
            return DialogResult.Abort;
        }
        
    }

    /// <summary>
    /// Matches the linkable branch of StartAddingDataLink but skips the routing to the term,
    /// lookup, domain and area dialogs; a type that isn't term-linkable returns Cancel.
    /// </summary>
    public DialogResult StartAddingLinkToGlossary(DBTreeNode dbTreeNode, Form? owner = null)
    {
        if (SharedObjectTypeEnum.IsTermLinkable(dbTreeNode.ObjectType))
        {
            return StartAddingLinkToTerm(SharedObjectTypeEnum.TypeToString(dbTreeNode.ObjectType), dbTreeNode.Id, null, null, dbTreeNode.ShowSchema, owner);
        }

        return DialogResult.Cancel;
    }
}
