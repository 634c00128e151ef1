namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// Drawing layer of a sticky note; stored as an integer (PosZ): 0 for Back, 1 for Front.
    /// </summary>
    public static class PostItLayerEnum
    {
        public enum PostItLayer
        {
            Back,
            Front
        }

        public static PostItLayer IntToType(int layer)
        {
            return layer == (int)PostItLayer.Back ? PostItLayer.Back : PostItLayer.Front;
        }

        public static int TypeToInt(PostItLayer layer)
        {
            return (int)layer;
        }
    }
}
