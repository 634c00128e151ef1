using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// Basic information of a model, as listed by <see cref="ApiManager.HevoApiCaller.GetAllModels"/>.
    /// </summary>
    public class HevoModelInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }

        public HevoModelInfo(RawHevoModel rawModel)
        {
            Id = rawModel.Id;
            Name = rawModel.Name;
            Status = rawModel.Status;
        }
    }
}
