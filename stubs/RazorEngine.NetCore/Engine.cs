// Stand-in for the RazorEngine.NetCore package: the shared template service.
using RazorEngine.Templating;

namespace RazorEngine
{
    public static class Engine
    {
        private static IRazorEngineService razor = new RazorEngineService();

        public static IRazorEngineService Razor
        {
            get => razor;
            set => razor = value ?? new RazorEngineService();
        }
    }
}
