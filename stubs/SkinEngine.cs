// Stand-in for the Sunisoft.IrisSkin skin library, which cannot be had here. It keeps the members
// Form1 sets and draws nothing: the windows keep the plain Windows Forms look.
using System.IO;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine
    {
        public Stream SkinStream { get; set; }
        public bool SkinAllForm { get; set; }
        public bool Active { get; set; }
    }
}
