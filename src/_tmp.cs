using System.Collections.Generic;
using System.Windows.Forms;
namespace GMB编辑工具 {
public class TexturesPack : Form { public bool IsSucceed(){return false;} }
public class CandlePack : Form { }
public class Weapon : Form { }
public class Donation : Form { public void ShowImage(){} }
}
