using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.ExtendedPropertiesExport
{
    /// <summary>
    /// Writes the repository's descriptions into a source database as its comments, one statement
    /// per object or column, through a connection of type TConnection. The statement is an
    /// anonymous PL/SQL block that takes the names and the text as bind parameters and quotes them
    /// with DBMS_ASSERT, so no value is put into the SQL text. Failures the exporter's exception
    /// handling lets through are collected and listed at the end.
    /// </summary>
    public abstract class DBDescriptionExporter<TConnection> where TConnection : DbConnection, new()
    {
        private const string TABLE_COMMENT_SQL =
            "BEGIN EXECUTE IMMEDIATE 'COMMENT ON ' || :keyword || ' ' || DBMS_ASSERT.ENQUOTE_NAME(:schemaName, FALSE) || '.' || DBMS_ASSERT.ENQUOTE_NAME(:objectName, FALSE) || ' IS ' || DBMS_ASSERT.ENQUOTE_LITERAL(REPLACE(:description, '''', '''''')); END;";

        private const string COLUMN_COMMENT_SQL =
            "BEGIN EXECUTE IMMEDIATE 'COMMENT ON COLUMN ' || DBMS_ASSERT.ENQUOTE_NAME(:schemaName, FALSE) || '.' || DBMS_ASSERT.ENQUOTE_NAME(:objectName, FALSE) || '.' || DBMS_ASSERT.ENQUOTE_NAME(:columnName, FALSE) || ' IS ' || DBMS_ASSERT.ENQUOTE_LITERAL(REPLACE(:description, '''', '''''')); END;";

        protected readonly BackgroundProcessingWorker exportWorker;
        protected readonly string connectionString;
        protected readonly int databaseId;

        /// <summary>
        /// The object types whose descriptions are exported.
        /// </summary>
        protected List<SharedObjectTypeEnum.ObjectType> types = new List<SharedObjectTypeEnum.ObjectType>
        {
            SharedObjectTypeEnum.ObjectType.Table,
            SharedObjectTypeEnum.ObjectType.View
        };

        protected DBDescriptionExporter(BackgroundProcessingWorker exportWorker, string connectionString, int databaseId)
        {
            this.exportWorker = exportWorker;
            this.connectionString = connectionString;
            this.databaseId = databaseId;
        }

        /// <summary>
        /// What the database calls the descriptions ("comments", "extended properties").
        /// </summary>
        public abstract string DescriptionLabel { get; }

        public List<DBDescription> DescriptionObjects { get; protected set; } = new List<DBDescription>();

        /// <summary>
        /// The objects that could not be written in the last export.
        /// </summary>
        public List<DBDescription> FailedObjects { get; } = new List<DBDescription>();

        protected abstract List<DBDescription> GetDescriptionObjects();

        protected abstract void HandleExceptions(Action action, List<DBDescription> objectsFailureList, DBDescription description);

        public abstract void InitializeExportObjects(bool exportDescriptions = true);

        /// <summary>
        /// Writes every description object; does nothing when exportDescriptions is false. A
        /// cancellation ends the run quietly; any other error ends it with a message.
        /// </summary>
        public virtual void ExportDescription(bool exportDescriptions = true, Form owner = null)
        {
            FailedObjects.Clear();
            if (!exportDescriptions || DescriptionObjects == null || DescriptionObjects.Count == 0)
            {
                exportWorker?.SetResult();
                return;
            }

            try
            {
                exportWorker?.ReportProgress($"Exporting {DescriptionLabel}...", 0);
                exportWorker?.DivideProgressStep(DescriptionObjects.Count);
                using var connection = new TConnection { ConnectionString = connectionString };
                connection.Open();
                foreach (var description in DescriptionObjects)
                {
                    HandleExceptions(() => WriteDescription(connection, description), FailedObjects, description);
                    exportWorker?.IncreaseProgress();
                }

                if (FailedObjects.Any())
                {
                    exportWorker.HasError = true;
                    GeneralMessageBoxesHandling.Show(
                        $"The {DescriptionLabel} of the following objects could not be written:" + Environment.NewLine
                            + string.Join(Environment.NewLine, FailedObjects.Select(x => x.FullName).Distinct()),
                        $"Error while exporting {DescriptionLabel}", MessageBoxButtons.OK, MessageBoxIcon.Warning, owner: owner);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                if (exportWorker != null)
                {
                    exportWorker.HasError = true;
                }
                GeneralMessageBoxesHandling.Show(ex.Message, $"Error while exporting {DescriptionLabel}",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
            }

            exportWorker?.SetResult();
        }

        private static void WriteDescription(TConnection connection, DBDescription description)
        {
            using var command = connection.CreateCommand();
            command.CommandText = description.IsColumn ? COLUMN_COMMENT_SQL : TABLE_COMMENT_SQL;
            if (!description.IsColumn)
            {
                AddParameter(command, "keyword", description.ObjectKeyword ?? "TABLE");
            }
            AddParameter(command, "schemaName", description.Schema);
            AddParameter(command, "objectName", description.Name);
            if (description.IsColumn)
            {
                AddParameter(command, "columnName", description.Column);
            }
            AddParameter(command, "description", description.Description ?? string.Empty);
            command.ExecuteNonQuery();
        }

        private static void AddParameter(DbCommand command, string name, string value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = (object)value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
