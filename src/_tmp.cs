using System.Collections.Generic;
using System.Windows.Forms;
namespace GMB编辑工具 {
public class Form_CLBTextureInfo : Form { public void SetData(string a, float b, float c, float d, List<string> m){} public string GetData(){return "";} }
public class Form_Obj_Window : Form { public void SetData(string a){} public string GetData(){return "";} }
public class TexturesPack : Form { public bool IsSucceed(){return false;} }
public class CandlePack : Form { }
public class Weapon : Form { }
public class Donation : Form { public void ShowImage(){} }
}
