/*
 * Converts a universe outline into a depth-first list of columns. Each top-level folder goes to
 * FlattenFolder. Folders and items are mutually recursive, since a folder holds items and
 * subfolders and an item can hold items and folders. Each node is added before its contents, and
 * its column's ExternalId becomes the parent id of everything inside it.
 */
using System.Collections.Generic;
using Brivitro.SapBusinessObjectsConnector.Models.Universes;

namespace Brivitro.SapBusinessObjectsConnector.Models.Helpers;

public static class UniverseColumnsFlattener
{
    public static List<UniverseColumn> Flatten(Universe universe)
    {
        var flattenedList = new List<UniverseColumn>();
        // A null universe, outline or folder list gives an empty list.
        if (universe?.Outline?.Folders != null)
        {
            int position = 1;
            foreach (var folder in universe.Outline.Folders)
            {
                FlattenFolder(universe.Id.ToString(), folder, string.Empty, 1, position++, null, flattenedList);
            }
        }
        return flattenedList;
    }

    private static void FlattenFolder(string universeId, UniverseFolder folder, string currentPath, int currentLevel, int position, string? parentId, List<UniverseColumn> flattenedList)
    {
        // The folder itself is stored with the parent's path, while its contents get a path
        // extended by its name: folder B under path A is stored with path A, and its contents get
        // A.B.
        var newPath = string.IsNullOrEmpty(currentPath) ? folder.Name : currentPath + "." + folder.Name;

        var column = new UniverseColumn(universeId, folder, currentPath, currentLevel, position, parentId);
        flattenedList.Add(column);

        // Items come before subfolders, and each group numbers positions from 1 on its own, so an
        // item and a subfolder at the same level can both hold position 1.
        if (folder.Items != null)
        {
            int itemPosition = 1;
            foreach (var item in folder.Items)
            {
                FlattenItem(universeId, item, newPath, currentLevel + 1, itemPosition++, column.ExternalId, flattenedList);
            }
        }

        if (folder.Folders != null)
        {
            int folderPosition = 1;
            foreach (var subFolder in folder.Folders)
            {
                FlattenFolder(universeId, subFolder, newPath, currentLevel + 1, folderPosition++, column.ExternalId, flattenedList);
            }
        }
    }

    private static void FlattenItem(string universeId, UniverseItem item, string currentPath, int currentLevel, int position, string? parentId, List<UniverseColumn> flattenedList)
    {
        var newPath = string.IsNullOrEmpty(currentPath) ? item.Name : currentPath + "." + item.Name;

        // Items follow the same order as folders: sub-items first, then folders, each group
        // numbered from 1.
        var column = new UniverseColumn(universeId, item, currentPath, currentLevel, position, parentId);
        flattenedList.Add(column);

        if (item.Items != null)
        {
            int itemPosition = 1;
            foreach (var subItem in item.Items)
            {
                FlattenItem(universeId, subItem, newPath, currentLevel + 1, itemPosition++, column.ExternalId, flattenedList);
            }
        }

        if (item.Folders != null)
        {
            int folderPosition = 1;
            foreach (var folder in item.Folders)
            {
                FlattenFolder(universeId, folder, newPath, currentLevel + 1, folderPosition++, column.ExternalId, flattenedList);
            }
        }
    }
}
