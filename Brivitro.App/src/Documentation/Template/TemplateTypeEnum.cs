namespace Brivitro.App.Documentation.Template
{
    /// <summary>
    /// The documentation format a template makes.
    /// </summary>
    public static class TemplateTypeEnum
    {
        public enum TemplateType
        {
            PDF,
            HTML,
            Excel
        }
    }
}
