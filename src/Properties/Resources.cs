using System.Drawing;
using System.IO;
using System.Reflection;

namespace GMB编辑工具.Properties
{
    /// <summary>
    /// The program's resources, read from the files embedded from src/Resources. The images (blank) and
    /// snpst (a small .pst) are placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap sw1 { get { return new Bitmap(Open("sw1.png")); } }
        internal static Bitmap sw2 { get { return new Bitmap(Open("sw2.png")); } }
        internal static Bitmap sw3 { get { return new Bitmap(Open("sw3.png")); } }
        internal static Bitmap donation { get { return new Bitmap(Open("donation.png")); } }

        internal static byte[] snpst
        {
            get
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Open("snpst.pst").CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        static Stream Open(string name)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream("GMB编辑工具.Resources." + name);
        }
    }
}
