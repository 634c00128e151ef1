using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Areas;
using Brivitro.App.DataRepository.Repositories;
using Brivitro.App.Documentation;
using Brivitro.App.Domains;
using Brivitro.App.Licences;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.Export.Universal;
using Brivitro.App.Tools.Export.Universal.Explorers;
using Brivitro.App.Tools.Export.Universal.Storage;
using Brivitro.Model.Data.Areas;
using IExceptionHandler = Brivitro.Import.Interfaces.Exceptions.IExceptionHandler;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.App.Tools.CommandLine.ExportCommand
{
    /// <summary>
    /// Exports the repository's documentation as an export command says: the command's choices
    /// (the reverse of ExportCommandBuilder) become the export model of the repository, which the
    /// template's transformer writes to the output folder.
    /// </summary>
    internal class ExportProcessor : ProcessorBase
    {
        public ExportProcessor(Tools.Log log, string commandsFilePath)
            : base(log, commandsFilePath)
        {
        }

        /// <summary>
        /// Returns the number of failures, so 0 means success; an invalid or disabled command returns
        /// 1.
        /// </summary>
        protected override int ProcessInternal(CommandBase command, IExceptionHandler exceptionHandler,
            string importFileGeneratedVersion, Form owner = null)
        {
            if (!(command is ExportVersion2 exportCommand))
            {
                Log.Write("Command is not valid.");
                return 1;
            }

            return ProcessOnRepository(exportCommand, "Export", () => ProcessExport(exportCommand), owner);
        }

        /// <summary>
        /// Writes the export to the command's output path; the template is looked up among the
        /// program's templates by name or folder, or read from the folder the command names.
        /// </summary>
        internal int ProcessExport(ExportVersion2 command)
        {
            // The only documentation export of this program is the HTML one (the universal templates).
            if (command.Format != ExportBase.FormatEnum.HTML)
            {
                Log.Write("Unable to export.", $"Export to {command.Format} is not available in this program; only HTML documentation can be exported.");
                return 1;
            }

            var templatesManager = TemplatesFactory.MakeHtmlTemplatesManager();
            var templatePath = string.IsNullOrEmpty(command.TemplatePath) ? null : Path.GetFullPath(PathHelpers.GetRootedOrRelative(CommandsFilePath, command.TemplatePath));
            var template = templatesManager.ListTemplates().FirstOrDefault(x => x.Name == command.TemplatePath || (x as DirectoryStorage)?.RootPath == templatePath)
                ?? (templatePath != null && File.Exists(Path.Combine(templatePath, LocalTemplate.MANIFEST_FILE_NAME)) ? new LocalTemplate(templatePath, false) : null);
            if (template?.IsValid != true)
            {
                Log.Write("Unable to export.", template?.ExceptionWhenTemplateIsNotValid?.Message ?? $"The template \"{command.TemplatePath}\" was not found.");
                return 1;
            }

            var outputPath = PathHelpers.GetRootedOrRelative(CommandsFilePath, PathHelpers.FillPlaceholders(command.OutputPath ?? string.Empty));
            if (!command.Overwrite && (File.Exists(outputPath) || (Directory.Exists(outputPath) && Directory.EnumerateFileSystemEntries(outputPath).Any())))
            {
                Log.Write("Unable to export.", $"The output {outputPath} already exists and the command does not overwrite it (\"Overwrite\" element in command file).");
                return 1;
            }

            Log.Write($"Export: {command.RepositoryConnection.GetDatabaseFull()} => {outputPath}");
            var repository = new DbCachedRepository(GetDocumentations(command.Documentations), GetExcludedObjects(command.ObjectTypes),
                GetCustomFields(command.CustomFields?.CustomFields.Where(x => x.IsSelected).Select(x => x.CustomFieldId) ?? Enumerable.Empty<int>()),
                GetOtherFields(command.Fields), GetDomainsWithAreas(command));
            Export(templatesManager, template, outputPath, repository, command.ObjectTypes?.Glossaries?.Export ?? true, command.RepositoryName);
            return 0;
        }

        /// <summary>
        /// Writes the repository's documentation with the template's transformer to the output folder:
        /// the run that export commands and the documentation generator share.
        /// </summary>
        internal static void Export(TemplatesManager templatesManager, ITemplate template, string outputPath, IRepository repository,
            bool includeGlossaries, string repositoryName, IProgressTracker progress = null)
        {
            templatesManager.Export(template, new DirectoryStorage(outputPath), progress,
                new DataRepository.Repositories.DbModels.Repository(repository, includeGlossaries, includeGlossaries, repositoryName));
        }

        /// <summary>
        /// The documentations of the command; without the element every documentation is exported.
        /// </summary>
        private static DocumentationModulesContainer GetDocumentations(DocumentationsModel documentations)
        {
            return documentations == null ? null : new DocumentationModulesContainer
            {
                Data = documentations.Documentations.Select(x => new DocumentationModules(new DatabaseRow { Id = x.Id, Title = x.Title }, x.IsSelected)).ToList()
            };
        }

        /// <summary>
        /// The parts of objects the command leaves out, as the export model asks for them.
        /// </summary>
        private static ExcludedObjects GetExcludedObjects(ObjectTypesModel objectTypes)
        {
            var excluded = new List<(ObjectType, ObjectType)>();
            void Exclude(ExportElementModel part, ObjectType owner, ObjectType partType)
            {
                if (part?.Export == false)
                {
                    excluded.Add((owner, partType));
                }
            }

            if (objectTypes == null)
            {
                return new ExcludedObjects();
            }

            foreach (var (owner, tables) in new[] { (ObjectType.Table, objectTypes.Tables), (ObjectType.View, (TablesModel)objectTypes.Views) })
            {
                Exclude(tables?.Relations, owner, ObjectType.ForeignKey);
                Exclude(tables?.Keys, owner, ObjectType.Key);
                Exclude(tables?.Triggers, owner, ObjectType.Trigger);
                Exclude(tables?.Dependencies, owner, ObjectType.Dependency);
            }

            // Trigger scripts are one part whichever object the trigger belongs to.
            if (objectTypes.Tables?.Triggers?.Script?.Export == false && objectTypes.Views?.Triggers?.Script?.Export == false)
            {
                excluded.Add((ObjectType.Trigger, ObjectType.Sql));
            }

            Exclude(objectTypes.Views?.Script, ObjectType.View, ObjectType.Sql);
            foreach (var (owner, procedures) in new[] { (ObjectType.Procedure, objectTypes.Procedures), (ObjectType.Function, objectTypes.Functions) })
            {
                Exclude(procedures?.Dependencies, owner, ObjectType.Dependency);
                Exclude(procedures?.Script, owner, ObjectType.Sql);
            }

            Exclude(objectTypes.Structures?.Relations, ObjectType.Structure, ObjectType.ForeignKey);
            Exclude(objectTypes.Structures?.Keys, ObjectType.Structure, ObjectType.Key);
            Exclude(objectTypes.Structures?.Dependencies, ObjectType.Structure, ObjectType.Dependency);
            Exclude(objectTypes.Structures?.Schema, ObjectType.Structure, ObjectType.Schema);
            Exclude(objectTypes.SqlQueries?.Relations, ObjectType.SqlQuery, ObjectType.ForeignKey);
            Exclude(objectTypes.SqlQueries?.Keys, ObjectType.SqlQuery, ObjectType.Key);
            Exclude(objectTypes.SqlQueries?.Dependencies, ObjectType.SqlQuery, ObjectType.Dependency);
            Exclude(objectTypes.SqlQueries?.Script, ObjectType.SqlQuery, ObjectType.Sql);
            Exclude(objectTypes.Glossaries?.Terms, ObjectType.Glossary, ObjectType.Term);
            return new ExcludedObjects(excluded);
        }

        /// <summary>
        /// The repository's custom fields with the given ids, all of them when ids is null (within
        /// the licence's limit).
        /// </summary>
        internal static CustomFields.CustomFieldsSupport GetCustomFields(IEnumerable<int> ids)
        {
            var customFields = new CustomFields.CustomFieldsSupport();
            customFields.LoadCustomFields(Licence.GetCustomFieldsLimit(), ids);
            return customFields;
        }

        /// <summary>
        /// The standard fields shown; all of them when the command does not choose (PDF and Excel
        /// commands carry no choice).
        /// </summary>
        private static OtherFieldsSupport GetOtherFields(FieldsModel fields)
        {
            var otherFields = new OtherFieldsSupport();
            if (fields != null)
            {
                otherFields.SetField(OtherFieldEnum.OtherField.Description, fields.Description);
                otherFields.SetField(OtherFieldEnum.OtherField.Title, fields.Title);
                otherFields.SetField(OtherFieldEnum.OtherField.DataType, fields.DataType);
                otherFields.SetField(OtherFieldEnum.OtherField.Nullable, fields.Nullable);
                otherFields.SetField(OtherFieldEnum.OtherField.Identity, fields.Identity);
                otherFields.SetField(OtherFieldEnum.OtherField.DefaultComputed, fields.DefaultComputed);
            }

            return otherFields;
        }

        /// <summary>
        /// The domains of the command with their areas; without the element every domain is exported.
        /// </summary>
        private static DomainsWithAreasContainer GetDomainsWithAreas(ExportVersion2 command)
        {
            var areas = command.Areas?.Areas ?? new List<AreaModel>();
            return command.Domains == null ? null : new DomainsWithAreasContainer
            {
                Data = command.Domains.Domains.Select(domain => new DomainWithAreas
                {
                    Domain = new DomainLinkRow { Id = domain.Id, Title = domain.Title, Type = domain.Type, IsSelected = domain.IsSelected },
                    Areas = areas.Where(x => x.DomainId == domain.Id)
                        .Select(x => new AreaLinkRow(new AreaForMenuObject { Id = x.Id, DomainId = x.DomainId, Title = x.Title }) { IsSelected = x.IsSelected })
                        .ToList()
                }).ToList()
            };
        }
    }
}
