// Stand-in for the TimeZoneNames package: the generic, standard and daylight forms of a zone's name.
namespace TimeZoneNames
{
    public class TimeZoneValues
    {
        public string Generic { get; set; }
        public string Standard { get; set; }
        public string Daylight { get; set; }
    }
}
