/*
 * Builds one export command object from the choices gathered for a documentation export: output
 * format, repository login, selected documentations, domains and areas, object types, fields,
 * custom fields and an output path. A single static method fills the object step by step and
 * returns it, with no state kept between calls. The object-type switches all come from one flat
 * list of type-hierarchy entries, each switch set by asking whether any entry matches a type or an
 * owning-type and sub-element pair. The many DocObjectType aliases all name the same enum, so they
 * can be mixed freely in those checks.
 */
using FormatTypeXmlBase = Brivitro.App.Tools.CommandLine.Xml.ExportBase.FormatEnum;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.App.Documentation;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Export;
using Brivitro.Model.Enums;
using System;
using System.Linq;
using System.Collections.Generic;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Data.Commands.Enums;
using Brivitro.App.Domains;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand.CustomFields;
using Brivitro.Shared.Enums;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand;
using Brivitro.App.Tools.CommandLine.Xml;
using BrivitroDocFormat = Brivitro.Model.Enums.DocFormatEnum;
using TableDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using ProcedureDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using FunctionDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using ViewDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using StructureDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using SqlQueryDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using SchemaDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using ERDDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using GlossaryDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using LookupDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using ReportDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using DatasetDocObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.App.Tools.CommandLine.ExportCommand
{
    /// <summary>
    /// Stateless, so calls from any caller are independent.
    /// </summary>
    internal static class ExportCommandBuilder
    {
        /// <summary>
        /// The collections and support objects are dereferenced without null checks, so a null
        /// documentationsModulesData, domainsWithAreasContainer, objects or customFieldsSupport
        /// throws. otherFieldsSupport is read only when format is HTML.
        /// </summary>
        public static ExportVersion2 CreateExportCommandObject(DatabaseType repositoryType, LoginInfo loginInfo, BrivitroDocFormat.DocFormat format,
             string templatePath, string documentTitle, DocumentationModulesContainer documentationsModulesData, List<ObjectTypeHierarchy> objects,
            OtherFieldsSupport otherFieldsSupport, CustomFieldsSupport customFieldsSupport, string outputPathBase, string extension, string repositoryName,
            DomainsWithAreasContainer domainsWithAreasContainer)
        {
            // The command starts enabled and set not to overwrite. Only PDF, HTML and Excel have
            // an XML counterpart; any other format value maps to NotSet instead of throwing.
            ExportVersion2 command = new ExportVersion2
            {
                IsEnabled = true,
                Overwrite = false,
                Format = format switch
                {
                    BrivitroDocFormat.DocFormat.PDF => FormatTypeXmlBase.PDF,
                    BrivitroDocFormat.DocFormat.HTML => FormatTypeXmlBase.HTML,
                    BrivitroDocFormat.DocFormat.Excel => FormatTypeXmlBase.Excel,
                    _ => FormatTypeXmlBase.NotSet,
                }
            };
            string type = BrivitroDocFormat.TypeToString(format);

            // The shared helper receives the command itself along with the repository type and
            // login.
            CommandBuilderBase.SetRepositoryConnection(command, repositoryType, loginInfo);

            command.TemplatePath = templatePath;
            command.DocumentTitle = documentTitle;

            command.RepositoryName = repositoryName;

            command.Documentations = new DocumentationsModel();
            // Only SelectedDocumentations are copied, each marked selected with true and carrying
            // its id and title, so unselected documentations never appear in the command.
            command.Documentations.Documentations.AddRange(documentationsModulesData.SelectedDocumentations.Select((documentation) =>
                new DocumentationModelBase(documentation.Documentation.IdValue, true, documentation.Documentation.Title)));

            // Unselected domains are filtered out here, so the IsSelected copied into each
            // DomainModel below is always true.
            var domains = domainsWithAreasContainer.Data.Select(x => x.Domain).Where(x => x.IsSelected);
            command.Domains = new DomainsModel();
            command.Domains.Domains.AddRange(domains.Select(x => new DomainModel(x.Id, x.IsSelected, x.Title, x.Type)));

            // Areas are flattened across every domain, selected or not, and filtered only by their
            // own IsSelected. A selected area under an unselected domain is therefore still
            // exported, carrying its DomainId.
            var areas = domainsWithAreasContainer.Data.SelectMany(x => x.Areas).Where(x => x.IsSelected);
            command.Areas = new AreasModel();
            command.Areas.Areas.AddRange(areas.Select(x => new AreaModel(x.Id, x.IsSelected, x.Title, x.DomainId)));

            // Every Export switch below is computed on its own as "does any entry match". An empty
            // objects list turns them all off, and a sub-switch such as Tables.Keys can be on
            // while Tables.Export is off, because nothing cascades from parent to child.
            command.ObjectTypes = new ObjectTypesModel();
            command.ObjectTypes.Documentation.Export = objects.Any((x) => x.IsType(CustomExcludedTypeEnum.CustomExcludedType.Documentation));
            command.ObjectTypes.Documentation.DatabaseName.Export = objects.Any((x) => x.IsType(CustomExcludedTypeEnum.CustomExcludedType.DatabaseName));
            command.ObjectTypes.Documentation.HostName.Export = objects.Any((x) => x.IsType(CustomExcludedTypeEnum.CustomExcludedType.HostName));

            // The one-argument IsType sets the top-level switch; the two-argument calls below pass
            // the owning type first and the sub-element second.
            command.ObjectTypes.Tables.Export = objects.Any((x) => x.IsType(TableDocObjectType.Table));
            command.ObjectTypes.Tables.Relations.Export = objects.Any((x) => x.IsType(TableDocObjectType.Table, TableDocObjectType.ForeignKey));
            command.ObjectTypes.Tables.Keys.Export = objects.Any((x) => x.IsType(TableDocObjectType.Table, TableDocObjectType.Key));
            command.ObjectTypes.Tables.Triggers.Export = objects.Any((x) => x.IsType(TableDocObjectType.Table, TableDocObjectType.Trigger));
            // Trigger scripts are matched on the Trigger and Sql pair, which is identical for
            // tables and views. The ParentObjectType test is what tells table trigger scripts
            // apart from view trigger scripts.
            command.ObjectTypes.Tables.Triggers.Script.Export = objects.Any((x) => x.ParentObjectType == TableDocObjectType.Table && x.IsType(TableDocObjectType.Trigger, TableDocObjectType.Sql));
            command.ObjectTypes.Tables.Dependencies.Export = objects.Any((x) => x.IsType(TableDocObjectType.Table, TableDocObjectType.Dependency));

            command.ObjectTypes.Views.Export = objects.Any((x) => x.IsType(ViewDocObjectType.View));
            // ViewDocObjectType and TableDocObjectType are the same enum, so pairing View with
            // TableDocObjectType.ForeignKey compares values of a single type.
            command.ObjectTypes.Views.Relations.Export = objects.Any((x) => x.IsType(ViewDocObjectType.View, TableDocObjectType.ForeignKey));
            command.ObjectTypes.Views.Keys.Export = objects.Any((x) => x.IsType(ViewDocObjectType.View, TableDocObjectType.Key));
            command.ObjectTypes.Views.Triggers.Export = objects.Any((x) => x.IsType(ViewDocObjectType.View, TableDocObjectType.Trigger));
            // Same pair as the table trigger scripts; only the parent check differs.
            command.ObjectTypes.Views.Triggers.Script.Export = objects.Any((x) => x.ParentObjectType == ViewDocObjectType.View && x.IsType(TableDocObjectType.Trigger, TableDocObjectType.Sql));
            command.ObjectTypes.Views.Dependencies.Export = objects.Any((x) => x.IsType(ViewDocObjectType.View, TableDocObjectType.Dependency));
            command.ObjectTypes.Views.Script.Export = objects.Any((x) => x.IsType(ViewDocObjectType.View, TableDocObjectType.Sql));

            command.ObjectTypes.Procedures.Export = objects.Any((x) => x.IsType(ProcedureDocObjectType.Procedure));
            command.ObjectTypes.Procedures.Dependencies.Export = objects.Any((x) => x.IsType(ProcedureDocObjectType.Procedure, ProcedureDocObjectType.Dependency));
            command.ObjectTypes.Procedures.Script.Export = objects.Any((x) => x.IsType(ProcedureDocObjectType.Procedure, ProcedureDocObjectType.Sql));

            command.ObjectTypes.Functions.Export = objects.Any((x) => x.IsType(FunctionDocObjectType.Function));
            command.ObjectTypes.Functions.Dependencies.Export = objects.Any((x) => x.IsType(FunctionDocObjectType.Function, FunctionDocObjectType.Dependency));
            command.ObjectTypes.Functions.Script.Export = objects.Any((x) => x.IsType(FunctionDocObjectType.Function, FunctionDocObjectType.Sql));

            command.ObjectTypes.Structures.Export = objects.Any((x) => x.IsType(StructureDocObjectType.Structure));
            command.ObjectTypes.Structures.Relations.Export = objects.Any((x) => x.IsType(StructureDocObjectType.Structure, TableDocObjectType.ForeignKey));
            command.ObjectTypes.Structures.Keys.Export = objects.Any((x) => x.IsType(StructureDocObjectType.Structure, TableDocObjectType.Key));
            command.ObjectTypes.Structures.Dependencies.Export = objects.Any((x) => x.IsType(StructureDocObjectType.Structure, TableDocObjectType.Dependency));
            // Structures alone get a Schema switch, using the Schema value as the sub-element.
            command.ObjectTypes.Structures.Schema.Export = objects.Any((x) => x.IsType(StructureDocObjectType.Structure, SchemaDocObjectType.Schema));

            // ERDs, Lookups, Reports and Datasets have only a top-level switch, with no
            // sub-elements.
            command.ObjectTypes.ERDs.Export = objects.Any((x) => x.IsType(ERDDocObjectType.ERD));

            command.ObjectTypes.Glossaries.Export = objects.Any((x) => x.IsType(GlossaryDocObjectType.Glossary));
            command.ObjectTypes.Glossaries.Terms.Export = objects.Any((x) => x.IsType(GlossaryDocObjectType.Glossary, GlossaryDocObjectType.Term));

            command.ObjectTypes.SqlQueries.Export = objects.Any((x) => x.IsType(SqlQueryDocObjectType.SqlQuery));
            command.ObjectTypes.SqlQueries.Relations.Export = objects.Any((x) => x.IsType(SqlQueryDocObjectType.SqlQuery, TableDocObjectType.ForeignKey));
            command.ObjectTypes.SqlQueries.Keys.Export = objects.Any((x) => x.IsType(SqlQueryDocObjectType.SqlQuery, TableDocObjectType.Key));
            command.ObjectTypes.SqlQueries.Dependencies.Export = objects.Any((x) => x.IsType(SqlQueryDocObjectType.SqlQuery, TableDocObjectType.Dependency));
            command.ObjectTypes.SqlQueries.Script.Export = objects.Any((x) => x.IsType(SqlQueryDocObjectType.SqlQuery, TableDocObjectType.Sql));

            command.ObjectTypes.Lookups.Export = objects.Any((x) => x.IsType(LookupDocObjectType.Lookup));

            command.ObjectTypes.Reports.Export = objects.Any((x) => x.IsType(ReportDocObjectType.Report));

            command.ObjectTypes.Datasets.Export = objects.Any((x) => x.IsType(DatasetDocObjectType.Dataset));

            // Column field choices are written only for HTML. For PDF and Excel this method leaves
            // Fields unassigned and never reads otherFieldsSupport.
            if (format == BrivitroDocFormat.DocFormat.HTML)
            {
                command.Fields = new FieldsModel()
                {
                    Description = otherFieldsSupport.IsSelected(OtherFieldEnum.OtherField.Description),
                    Title = otherFieldsSupport.IsSelected(OtherFieldEnum.OtherField.Title),
                    DataType = otherFieldsSupport.IsSelected(OtherFieldEnum.OtherField.DataType),
                    Nullable = otherFieldsSupport.IsSelected(OtherFieldEnum.OtherField.Nullable),
                    Identity = otherFieldsSupport.IsSelected(OtherFieldEnum.OtherField.Identity),
                    DefaultComputed = otherFieldsSupport.IsSelected(OtherFieldEnum.OtherField.DefaultComputed)
                };
            }

            // Unlike domains and areas, every custom field is included, selected or not, with its
            // own IsSelected flag carried along. ToList makes the list once, so later changes to
            // customFieldsSupport.Fields are not reflected.
            command.CustomFields = new CustomFieldsModel()
            {
                CustomFields = customFieldsSupport.Fields.Select(x => new CustomFieldModelBase(x.CustomFieldId, x.IsSelected, x.TitleVisibilityDescriptionString)).ToList()
            };

            // The braces are plain text, not C# interpolation, so the timestamp pattern goes into
            // the path literally. For example, outputPathBase "Docs/Sales" and extension ".pdf"
            // give "Docs/Sales {DateTime:yyyy-MM-dd HHmm}.pdf".
            command.OutputPath = outputPathBase + " {DateTime:yyyy-MM-dd HHmm}" + extension;
            // The alternative is built as an OutputPath element without the timestamp and held as
            // an XmlCommentObject. With the same inputs it reads
            // "<OutputPath>Docs/Sales.pdf</OutputPath>". nameof keeps the tag name tied to the
            // property name.
            command.OutputPathAlternative = new XmlCommentObject($"<{nameof(command.OutputPath)}>{outputPathBase}{extension}</{nameof(command.OutputPath)}>");

            // The caller gets a fully populated command; this method neither saves nor runs it.
            return command;
        }
    }
}
