/*
 * StringWriter that reports UTF-8 as its Encoding, so an XmlWriter writing through it declares
 * utf-8 rather than utf-16.
 */
using System.IO;
using System.Text;

namespace Brivitro.App.Common
{
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
