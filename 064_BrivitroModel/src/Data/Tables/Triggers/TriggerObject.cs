namespace Brivitro.Model.Data.Tables.Triggers
{
    public class TriggerObject
    {
        public string WhenRun { get; set; }
    }
}
