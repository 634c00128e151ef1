namespace Brivitro.App.UserControls.InterfaceTables.Services
{
    /// <summary>
    /// The name and title of a repository database that pasted interface rows may refer to.
    /// </summary>
    public class PasteInterfaceDatabaseInfo
    {
        public string Name { get; set; }
        public string Title { get; set; }
    }
}
