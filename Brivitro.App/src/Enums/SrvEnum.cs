/*
 * Converts the SRV flag between its string form and enum value.
 */
namespace Brivitro.App.Enums
{
    public static class SrvEnum
    {
        public enum Srv
        {
            None = 0,
            SRV = 1
        }

        public static Srv StringToType(string srv)
        {
            // Only the exact string "SRV" sets the flag; anything else, null included, becomes
            // None.
            switch (srv)
            {
                case "SRV":
                    return Srv.SRV;
                default:
                    return Srv.None;
            }
        }

        public static string TypeToString(Srv? srv)
        {
            // None and null both serialise to null, so no string is stored for them.
            switch (srv)
            {
                case Srv.SRV:
                    return "SRV";
                default:
                    return null;
            }
        }
    }
}
