namespace DevExpress.UserSkins {
    /// <summary>
    /// Names this skin assembly when the program registers it with the skin manager. The skin
    /// files themselves are not in the repository, so registering adds no look of its own.
    /// </summary>
    public class Customized {
        public Customized() {
        }
    }
}
