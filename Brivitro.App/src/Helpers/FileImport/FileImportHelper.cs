/*
 * Brings data lake structures, read from local files or folders, into a database's synchronization
 * and sets their sync states. AddStructuresToSynchronize picks Hooked structure rows that have no
 * columns yet, re-reads each one's file through GetStructureObjectsRow and
 * GetStructureObjectsRows, and swaps the rebuilt row into the database's TableRows.
 * GetStructureObjectsRows wraps paths as import items, runs FilesImporter on them and turns the
 * resulting object models into rows with a DataLakeImportProcessor.
 * SetStructuresSynchronizationStatus works separately, marking stored sources Deleted, Hooked or
 * Unchanged from whether their file exists and when it was last written.
 */
using Brivitro.App.History.Services;
using Brivitro.App.Import.DataLake;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.Model.Data.Tables.Tables;
using System.Linq;
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.Common.Objects;
using System.IO;
using Brivitro.App.Import.DataLake.Model;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Brivitro.App.Helpers.Files;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Classes.Synchronize;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Interfaces;
using Brivitro.App.Import.Exceptions;

namespace Brivitro.App.Helpers.FileImport
{
    public static class FileImportHelper
	{
		public static void AddStructuresToSynchronize(SynchronizeParameters synchronizeParameters,
			INavigationDataLayerController navigationDataLayerController,
			IHistoryInserterService historyInserterService,
			SplashScreenManager splashScreenManager,
            BaseCustomFieldsSupport customFieldsSupport,
			IImportExceptionHandler exceptionHandler,
			bool showErrorMessageIfFileNotFound = true)
		{
			// Databases of an interface tables type are returned from at once, so none of their
			// rows is changed.
			if (SharedDatabaseTypeEnum.IsOneOfInterfaceTablesDatabaseType(synchronizeParameters?.ImportDatabaseRow?.Type))
			{
				return;
			}

			// Only structures still Hooked and without any columns are selected. ToList takes a
			// copy, so replacing entries of TableRows inside the loop does not disturb the list
			// being walked. A null ImportDatabaseRow or TableRows gives null here.
			var structures = synchronizeParameters
				.ImportDatabaseRow?
				.TableRows?
				.Where(x => x is StructureObjectRow structureRow
					&& structureRow.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Hooked
					&& (structureRow.Columns == null || structureRow.Columns.Count() == 0))
				.ToList();

			if (structures == null)
			{
				return;
			}

			for (int i = 0; i < structures.Count; i++)
			{
				var structure = structures[i];
				// The Where filter admitted only StructureObjectRow items, so this cast yields a
				// row for every entry.
				var structureRow = structure as StructureObjectRow;
				var typeSubtype = SharedObjectSubtypeEnum.TypeToString(structureRow?.Type, structureRow?.Subtype);

				// Structures whose type and subtype string is not a data lake type are skipped and
				// keep their Hooked state.
				if (DataLakeTypeEnum.IsDataLake(typeSubtype))
				{
					// isUpdate is passed as true, so an empty read shows no "no objects" message
					// and simply yields null.
					var newStructureRow = GetStructureObjectsRow(DataLakeTypeEnum.StringToType(typeSubtype), structureRow.Type,
						synchronizeParameters.ImportDatabaseRow,
						navigationDataLayerController, historyInserterService,
						splashScreenManager, customFieldsSupport, exceptionHandler, true,
						structureRow.Location, structureRow.NameWithType, showErrorMessageIfFileNotFound);

                    if (newStructureRow == null)
                    {
                        // When no row could be rebuilt, the state falls back on the file itself: a
                        // path that exists on disk gives Added, while a blank or missing path
                        // gives Deleted.
                        if (structure != null)
                        {
                            structure.SynchronizeState = !string.IsNullOrWhiteSpace(structure.Location) && File.Exists(structure.Location)
                                ? SynchronizeStateEnum.SynchronizeState.Added
                                : SynchronizeStateEnum.SynchronizeState.Deleted;
                        }
                    }
                    else
                    {
                        int index = synchronizeParameters.ImportDatabaseRow.TableRows.IndexOf(structure);
						synchronizeParameters.ImportDatabaseRow.TableRows[index] = newStructureRow;
                    }
				}
			}
		}

		/// <summary>
		/// Reads one structure from a single path by way of GetStructureObjectsRows. It returns
		/// null when the path is empty, either type is missing or nothing was read.
		/// </summary>
		private static StructureObjectRow GetStructureObjectsRow(DataLakeTypeEnum.DataLakeType? dataLakeType,
			SharedObjectTypeEnum.ObjectType? objectType,
			IImportDatabaseRow databaseRow,
			INavigationDataLayerController navigationDataLayerController,
			IHistoryInserterService historyInserterService,
			SplashScreenManager splashScreenManager,
			BaseCustomFieldsSupport customFieldsSupport,
			IImportExceptionHandler exceptionHandler,
			bool isUpdate,
			string path, 
			string nameWithType,
            bool showErrorMessageIfFileNotFound)
		{
			if (string.IsNullOrEmpty(path) || !dataLakeType.HasValue || !objectType.HasValue)
			{
				return null;
			}

			var structureObjectsRow = GetStructureObjectsRows(dataLakeType.Value, objectType.Value, databaseRow,
				navigationDataLayerController, historyInserterService, splashScreenManager,
				customFieldsSupport, exceptionHandler, isUpdate, new[] { path }, showErrorMessageIfFileNotFound);

			if (structureObjectsRow == null || structureObjectsRow.Count() == 0)
			{
				return null;
			}

			// An Excel file can give several structures, so the one whose NameWithType matches the
			// old row is chosen, which is null if none matches. Every other type takes the first
			// structure.
			return dataLakeType == DataLakeTypeEnum.DataLakeType.EXCEL
				? structureObjectsRow.FirstOrDefault(structure => structure.NameWithType == nameWithType)
				: structureObjectsRow.First();
		}

		/// <summary>
		/// Returns null on no paths, on an IOException while building the items, on an empty first
		/// import, or when a single model gives no structure.
		/// </summary>
		public static IEnumerable<StructureObjectRow> GetStructureObjectsRows(DataLakeTypeEnum.DataLakeType dataLakeType,
			SharedObjectTypeEnum.ObjectType objectType,
			IImportDatabaseRow databaseRow,
			INavigationDataLayerController navigationDataLayerController,
			IHistoryInserterService historyInserterService,
			SplashScreenManager splashScreenManager,
			BaseCustomFieldsSupport customFieldsSupport,
			IImportExceptionHandler exceptionHandler,
			bool isUpdate,
			string[] paths,
			bool showErrorMessageIfFileNotFound)
		{
            if (paths == null || paths.Length == 0)
			{
				return null;
			}

			var dataLakeImportProcessor = new DataLakeImportProcessor(databaseRow.Id.Value, databaseRow.Title, objectType,
				navigationDataLayerController, historyInserterService, exceptionHandler, splashScreenManager,
				customFieldsSupport);

			List<ImportItem> importList;
			try
			{
				// DELTA sources are read as folders and all other types as single files. An
				// IOException thrown while building the items ends the read here.
				importList = dataLakeType == DataLakeTypeEnum.DataLakeType.DELTA
					? paths.Select(x => (ImportItem)new LocalFolderImportItem(x)).ToList()
					: paths.Select(x => (ImportItem)new LocalFileImportItem(x)).ToList();
			}
			catch (IOException e)
			{
				if (showErrorMessageIfFileNotFound)
				{
					exceptionHandler?.ShowMessageBox(e.Message, "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
				}

				return null;
			}

			// The exception handler's owner is passed as parent window only when it is a Form;
			// otherwise null is passed.
			var result = FilesImporter.ImportItems(importList, dataLakeType, objectType, splashScreenManager, exceptionHandler?.Owner as Form);

			// Only a first import (isUpdate false) reports an empty result with an information
			// box.
			if (!isUpdate && (result == null || result.ObjectModels == null || !result.ObjectModels.Any()))
			{
				exceptionHandler?.ShowMessageBox("There is no objects to import", "No object to import",
					MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Information);
				return null;
			}

			// A single object model is processed on its own and wrapped in a one-item list, while
			// two or more go to ProcessMultipleObjectModel together.
			if (result.ObjectModels.Count == 1)
			{
				var structure = dataLakeImportProcessor.ProcessSingleObjectModel(result.ObjectModels.First(), isUpdate);

				if (structure != null)
				{
					return new List<StructureObjectRow>() { structure };
				}

				return null;
			}

			return dataLakeImportProcessor.ProcessMultipleObjectModel(result.ObjectModels, isUpdate);
		}

		/// <summary>
		/// Returns the Deleted rows first, then the rows for files that exist. Sources with an
		/// empty Location get no row, and so do sources whose file is missing but whose Status
		/// equals CommonDBSupport.GetNotStatusValue(true).
		/// </summary>
		public static List<StructureObjectRow> SetStructuresSynchronizationStatus (IEnumerable<TableObject> dataLakeSources, int databaseId)
		{
			List<StructureObjectRow> objectsRows = new List<StructureObjectRow>();

			/// Source is not existing in DataLake
			var notExistingStructures = dataLakeSources
				.Where(x => !string.IsNullOrEmpty(x.Location)
				&& !File.Exists(x.Location) && !x.Status.Equals(CommonDBSupport.GetNotStatusValue(true)));

			objectsRows.AddRange(SetNotExistingDataLakeStructuresSynchronizationStatus(notExistingStructures, databaseId));

			/// Source on DataLake exist
			var existingStructures = dataLakeSources
					.Where(x => !string.IsNullOrEmpty(x.Location)
					&& File.Exists(x.Location));

			objectsRows.AddRange(SetExistingDataLakeStructuresSynchronizationStatus(existingStructures, databaseId));

			return objectsRows;
		}

		private static List<StructureObjectRow> SetNotExistingDataLakeStructuresSynchronizationStatus(IEnumerable<TableObject> structures, int databaseId)
		{
			List<StructureObjectRow> notExistingStructuresObjectRows = new List<StructureObjectRow>();

			foreach (var source in structures)
			{
				// Missing sources get DbmsLastModificationDate set to SqlDateTime.MinValue, the
				// smallest value SQL Server's datetime type accepts.
				notExistingStructuresObjectRows.Add(new StructureObjectRow(source, SynchronizeStateEnum.SynchronizeState.Deleted, databaseId)
				{
					DbmsLastModificationDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value
				});
			}

			return notExistingStructuresObjectRows;
		}

		private static List<StructureObjectRow> SetExistingDataLakeStructuresSynchronizationStatus(IEnumerable<TableObject> structures, int databaseId)
		{
			var exitingStructuresObjectRows = new List<StructureObjectRow>();
			foreach (var source in structures)
			{
				if (string.IsNullOrEmpty(source.Location))
				{
					continue;
				}

				// Sources whose Status equals CommonDBSupport.GetNotStatusValue(true) become
				// Hooked whatever their file times, and their DbmsLastModificationDate is left
				// unset.
				if (source.Status.Equals(CommonDBSupport.GetNotStatusValue(true)))
				{
					exitingStructuresObjectRows.Add(new StructureObjectRow(source, SynchronizeStateEnum.SynchronizeState.Hooked, databaseId));
				}
				else
				{
					FileInfo file = new FileInfo(source.Location);
					// Hooked only if the file was written strictly after the stored modification
					// date. For example, 10:05 against 10:00 gives Hooked, while equal times give
					// Unchanged. The file time becomes the new DbmsLastModificationDate.
					exitingStructuresObjectRows.Add(new StructureObjectRow(source, file.LastWriteTime > source.LastModificationDate ? SynchronizeStateEnum.SynchronizeState.Hooked : SynchronizeStateEnum.SynchronizeState.Unchanged, databaseId)
					{ DbmsLastModificationDate = file.LastWriteTime });
				}
			}

			return exitingStructuresObjectRows;
		}
	}
}
