/*
 * Exposes a fixed two-string array through one property.
 */
namespace DevExpress.UserSkins {
    public class BriviLor {
        public BriviLor() {
        }
        public string[] SkinInfo1 {
            // Built anew per read, so caller edits never persist.
            get { return new string[2] { "BriviLor", "brivilor." }; }
        }
    }
}
