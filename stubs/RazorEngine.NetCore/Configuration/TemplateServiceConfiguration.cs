// Stand-in for the RazorEngine.NetCore package: the settings of a template service.
namespace RazorEngine.Configuration
{
    public class TemplateServiceConfiguration
    {
        /// <summary>
        /// Whether rendered values are HTML-encoded; the stand-in writes them as they are unless set.
        /// </summary>
        public bool EncodeValues { get; set; }
    }
}
