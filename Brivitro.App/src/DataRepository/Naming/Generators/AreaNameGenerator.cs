using Brivitro.App.DataRepository.Models;

namespace Brivitro.App.DataRepository.Naming.Generators
{
    public class AreaNameGenerator : INameGenerator
    {
        public string Generate(IModel model, NameOptions options)
        {
            // Areas are shown by title alone, as domains are.
            IArea area = model as IArea;
            return area?.Title;
        }
    }
}
