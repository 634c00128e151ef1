/*
 * Options for the login menu, each carrying display text in a System.ComponentModel Description
 * attribute that can differ from the member name.
 */
using System.ComponentModel;

namespace Brivitro.App.Enums
{
    public enum LoginMenuOptionEnum
    {
        [Description("File")]
        File,

        [Description("Repository")]
        Reopsitory,

        [Description("Open file")]
        OpenProject,

        [Description("Connect to repository")]
        ConnectToRepository,

        [Description("Create file")]
        NewProject,

        [Description("Create repository")]
        CreateRepository
    }
}
