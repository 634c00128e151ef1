namespace Brivitro.App.Tools
{
    /// <summary>
    /// A module (subject area) of a documentation, by its id and the name shown for it.
    /// </summary>
    public class ModuleModel
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
    }
}
