/*
 * Builds a table of item records from the scene's object data and resets a default bounding box.
 * GetItemInfo walks the indices in ItemNumList and copies each object's name and position from
 * SceneObjectsArr and AxiePosArr into an EM_ITEM entry. It then sets a numeric ItemType by
 * matching the first nine characters of the name, lowercased, against a fixed set of prefixes.
 * GetInitSafeBox overwrites the shared Bounds with a 4000-unit cube centred on the origin and
 * derives a cell count per axis from CutSize. Both methods work only through static Form1 state,
 * so ItemNumList, SceneObjectsArr, AxiePosArr and CutSize must be set before they run.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace GMB编辑工具
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Rebuilds ItemListArr from the current ItemNumList and returns true whenever it
		/// completes. An index that is out of range or a null object name makes it throw rather
		/// than return false.
		/// </summary>
		public bool GetItemInfo()
		{
			// Clearing the table first means an earlier table is dropped even when the list is now
			// empty, so ItemListArr becomes null rather than holding stale entries.
			Form1.ItemListArr = null;
			if (Form1.ItemNumList.Count > 0)
			{
				// ItemListArr is rebuilt parallel to ItemNumList: entry i describes the scene
				// object whose index is ItemNumList[i], so every value in ItemNumList must be a
				// valid index into both SceneObjectsArr and AxiePosArr. When ItemNumList is empty
				// ItemListArr stays null.
				Form1.ItemListArr = new Form1.EM_ITEM[Form1.ItemNumList.Count];
				for (int i = 0; i < Form1.ItemNumList.Count; i++)
				{
					// Keeping the source index lets each entry be traced back to its slot in
					// SceneObjectsArr and AxiePosArr. The entries are assigned in place through
					// the array index, which only works because EM_ITEM is a value type. Every
					// field therefore starts at its default value.
					Form1.ItemListArr[i].modIndex = Form1.ItemNumList[i];
					Form1.ItemListArr[i].modName = Form1.SceneObjectsArr[Form1.ItemNumList[i]].name;
					// The coordinates are copied one field at a time, so each entry holds its own
					// position values.
					Form1.ItemListArr[i].x = Form1.AxiePosArr[Form1.ItemNumList[i]].x;
					Form1.ItemListArr[i].y = Form1.AxiePosArr[Form1.ItemNumList[i]].y;
					Form1.ItemListArr[i].z = Form1.AxiePosArr[Form1.ItemNumList[i]].z;
					// Names shorter than nine characters skip classification, because Substring(0,
					// 9) would throw on them. Their ItemType stays at its default of zero.
					if (Form1.ItemListArr[i].modName.Length >= 9)
					{
						// Lowercasing makes the match case-insensitive. For example,
						// "EM_IM301_Box" becomes "em_im301_" and gets ItemType 301.
						string prefix = Form1.ItemListArr[i].modName.ToLower().Substring(0, 9).ToLower();
						// There is no default branch, so a nine-character prefix that is not
						// listed leaves ItemType at zero. Most "em_imNNN_" prefixes map to the
						// number NNN itself.
						switch (prefix)
						{
						// Some cases pair an "em_im" prefix with an alternate spelling so that
						// both give the same code. Here "em_stone_" shares 101 with "em_im101_".
						case "em_im101_":
						case "em_stone_":
							Form1.ItemListArr[i].ItemType = 101;
							break;
						case "em_im301_":
							Form1.ItemListArr[i].ItemType = 301;
							break;
						case "em_im302_":
							Form1.ItemListArr[i].ItemType = 302;
							break;
						case "em_im303_":
							Form1.ItemListArr[i].ItemType = 303;
							break;
						case "em_im304_":
							Form1.ItemListArr[i].ItemType = 304;
							break;
						case "em_im311_":
							Form1.ItemListArr[i].ItemType = 311;
							break;
						case "em_im102_":
							Form1.ItemListArr[i].ItemType = 102;
							break;
						case "em_im103_":
							Form1.ItemListArr[i].ItemType = 103;
							break;
						case "em_im104_":
							Form1.ItemListArr[i].ItemType = 104;
							break;
						case "em_im105_":
							Form1.ItemListArr[i].ItemType = 105;
							break;
						case "em_im106_":
							Form1.ItemListArr[i].ItemType = 106;
							break;
						case "em_im107_":
							Form1.ItemListArr[i].ItemType = 107;
							break;
						case "em_im108_":
							Form1.ItemListArr[i].ItemType = 108;
							break;
						case "em_im109_":
							Form1.ItemListArr[i].ItemType = 109;
							break;
						case "em_im110_":
							Form1.ItemListArr[i].ItemType = 110;
							break;
						case "em_im111_":
							Form1.ItemListArr[i].ItemType = 111;
							break;
						// This prefix has no trailing underscore and no digits. It maps to 179, a
						// value that does not come from its own characters.
						case "em_imuser":
							Form1.ItemListArr[i].ItemType = 179;
							break;
						// Each of these pairs maps a numbered prefix and a word-style prefix to
						// one code. For example, "em_teamb_" and "em_im182_" both give 182.
						case "em_im180_":
						case "em_usern_":
							Form1.ItemListArr[i].ItemType = 180;
							break;
						case "em_im181_":
						case "em_teama_":
							Form1.ItemListArr[i].ItemType = 181;
							break;
						case "em_im182_":
						case "em_teamb_":
							Form1.ItemListArr[i].ItemType = 182;
							break;
						case "em_im191_":
						case "em_fromn_":
							Form1.ItemListArr[i].ItemType = 191;
							break;
						case "em_im192_":
						case "em_tonnn_":
							Form1.ItemListArr[i].ItemType = 192;
							break;
						case "em_im201_":
							Form1.ItemListArr[i].ItemType = 201;
							break;
						case "em_im202_":
							Form1.ItemListArr[i].ItemType = 202;
							break;
						case "em_im203_":
							Form1.ItemListArr[i].ItemType = 203;
							break;
						case "em_im204_":
							Form1.ItemListArr[i].ItemType = 204;
							break;
						case "em_im205_":
							Form1.ItemListArr[i].ItemType = 205;
							break;
						case "em_im207_":
							Form1.ItemListArr[i].ItemType = 207;
							break;
						case "em_im208_":
							Form1.ItemListArr[i].ItemType = 208;
							break;
						case "em_im209_":
							Form1.ItemListArr[i].ItemType = 209;
							break;
						case "em_im216_":
							Form1.ItemListArr[i].ItemType = 216;
							break;
						case "em_im217_":
							Form1.ItemListArr[i].ItemType = 217;
							break;
						case "em_im218_":
							Form1.ItemListArr[i].ItemType = 218;
							break;
						case "em_im223_":
							Form1.ItemListArr[i].ItemType = 223;
							break;
						case "em_im224_":
							Form1.ItemListArr[i].ItemType = 224;
							break;
						case "em_im225_":
							Form1.ItemListArr[i].ItemType = 225;
							break;
						case "em_im226_":
							Form1.ItemListArr[i].ItemType = 226;
							break;
						case "em_im227_":
							Form1.ItemListArr[i].ItemType = 227;
							break;
						case "em_im228_":
							Form1.ItemListArr[i].ItemType = 228;
							break;
						case "em_im229_":
							Form1.ItemListArr[i].ItemType = 229;
							break;
						case "em_im230_":
							Form1.ItemListArr[i].ItemType = 230;
							break;
						case "em_im231_":
							Form1.ItemListArr[i].ItemType = 231;
							break;
						case "em_im232_":
							Form1.ItemListArr[i].ItemType = 232;
							break;
						case "em_im233_":
							Form1.ItemListArr[i].ItemType = 233;
							break;
						case "em_im239_":
							Form1.ItemListArr[i].ItemType = 239;
							break;
						case "em_im240_":
							Form1.ItemListArr[i].ItemType = 240;
							break;
						// Numbered weapon prefixes "em_wpnGD_" map to 400 + 10 × G + D. For
						// example, "em_wpn23_" gives 400 + 20 + 3 = 423, and "em_wpn95_" gives
						// 495.
						case "em_wpn11_":
							Form1.ItemListArr[i].ItemType = 411;
							break;
						case "em_wpn12_":
							Form1.ItemListArr[i].ItemType = 412;
							break;
						case "em_wpn13_":
							Form1.ItemListArr[i].ItemType = 413;
							break;
						case "em_wpn14_":
							Form1.ItemListArr[i].ItemType = 414;
							break;
						case "em_wpn15_":
							Form1.ItemListArr[i].ItemType = 415;
							break;
						case "em_wpn16_":
							Form1.ItemListArr[i].ItemType = 416;
							break;
						// Each weapon group's "n" prefix shares a code with an "em_im" prefix.
						// That code is 250 plus the group number, so "em_wpn1n_" and "em_im251_"
						// both give 251.
						case "em_wpn1n_":
						case "em_im251_":
							Form1.ItemListArr[i].ItemType = 251;
							break;
						case "em_wpn21_":
							Form1.ItemListArr[i].ItemType = 421;
							break;
						case "em_wpn22_":
							Form1.ItemListArr[i].ItemType = 422;
							break;
						case "em_wpn23_":
							Form1.ItemListArr[i].ItemType = 423;
							break;
						case "em_wpn24_":
							Form1.ItemListArr[i].ItemType = 424;
							break;
						case "em_wpn25_":
							Form1.ItemListArr[i].ItemType = 425;
							break;
						case "em_wpn26_":
							Form1.ItemListArr[i].ItemType = 426;
							break;
						case "em_wpn2n_":
						case "em_im252_":
							Form1.ItemListArr[i].ItemType = 252;
							break;
						case "em_wpn31_":
							Form1.ItemListArr[i].ItemType = 431;
							break;
						case "em_wpn32_":
							Form1.ItemListArr[i].ItemType = 432;
							break;
						case "em_wpn33_":
							Form1.ItemListArr[i].ItemType = 433;
							break;
						case "em_wpn34_":
							Form1.ItemListArr[i].ItemType = 434;
							break;
						case "em_wpn35_":
							Form1.ItemListArr[i].ItemType = 435;
							break;
						case "em_wpn3n_":
						case "em_im253_":
							Form1.ItemListArr[i].ItemType = 253;
							break;
						case "em_wpn41_":
							Form1.ItemListArr[i].ItemType = 441;
							break;
						case "em_wpn42_":
							Form1.ItemListArr[i].ItemType = 442;
							break;
						case "em_wpn43_":
							Form1.ItemListArr[i].ItemType = 443;
							break;
						case "em_wpn44_":
							Form1.ItemListArr[i].ItemType = 444;
							break;
						case "em_wpn45_":
							Form1.ItemListArr[i].ItemType = 445;
							break;
						case "em_wpn4n_":
						case "em_im254_":
							Form1.ItemListArr[i].ItemType = 254;
							break;
						case "em_wpn51_":
							Form1.ItemListArr[i].ItemType = 451;
							break;
						case "em_wpn52_":
							Form1.ItemListArr[i].ItemType = 452;
							break;
						case "em_wpn53_":
							Form1.ItemListArr[i].ItemType = 453;
							break;
						case "em_wpn54_":
							Form1.ItemListArr[i].ItemType = 454;
							break;
						case "em_wpn55_":
							Form1.ItemListArr[i].ItemType = 455;
							break;
						case "em_wpn5n_":
						case "em_im255_":
							Form1.ItemListArr[i].ItemType = 255;
							break;
						case "em_wpn61_":
							Form1.ItemListArr[i].ItemType = 461;
							break;
						case "em_wpn62_":
							Form1.ItemListArr[i].ItemType = 462;
							break;
						case "em_wpn63_":
							Form1.ItemListArr[i].ItemType = 463;
							break;
						case "em_wpn64_":
							Form1.ItemListArr[i].ItemType = 464;
							break;
						case "em_wpn65_":
							Form1.ItemListArr[i].ItemType = 465;
							break;
						case "em_wpn6n_":
						case "em_im256_":
							Form1.ItemListArr[i].ItemType = 256;
							break;
						case "em_wpn71_":
							Form1.ItemListArr[i].ItemType = 471;
							break;
						case "em_wpn72_":
							Form1.ItemListArr[i].ItemType = 472;
							break;
						case "em_wpn73_":
							Form1.ItemListArr[i].ItemType = 473;
							break;
						case "em_wpn74_":
							Form1.ItemListArr[i].ItemType = 474;
							break;
						case "em_wpn75_":
							Form1.ItemListArr[i].ItemType = 475;
							break;
						case "em_wpn7n_":
						case "em_im257_":
							Form1.ItemListArr[i].ItemType = 257;
							break;
						case "em_wpn81_":
							Form1.ItemListArr[i].ItemType = 481;
							break;
						case "em_wpn82_":
							Form1.ItemListArr[i].ItemType = 482;
							break;
						case "em_wpn83_":
							Form1.ItemListArr[i].ItemType = 483;
							break;
						case "em_wpn84_":
							Form1.ItemListArr[i].ItemType = 484;
							break;
						case "em_wpn85_":
							Form1.ItemListArr[i].ItemType = 485;
							break;
						case "em_wpn8n_":
						case "em_im258_":
							Form1.ItemListArr[i].ItemType = 258;
							break;
						case "em_wpn91_":
							Form1.ItemListArr[i].ItemType = 491;
							break;
						case "em_wpn92_":
							Form1.ItemListArr[i].ItemType = 492;
							break;
						case "em_wpn93_":
							Form1.ItemListArr[i].ItemType = 493;
							break;
						case "em_wpn94_":
							Form1.ItemListArr[i].ItemType = 494;
							break;
						case "em_wpn95_":
							Form1.ItemListArr[i].ItemType = 495;
							break;
						case "em_wpn9n_":
						case "em_im259_":
							Form1.ItemListArr[i].ItemType = 259;
							break;
						// The lettered groups follow the same formula, with a as 10, b as 11 and c
						// as 12. So "em_wpna1_" gives 400 + 100 + 1 = 501, and "em_wpnc4_" gives
						// 524.
						case "em_wpna1_":
							Form1.ItemListArr[i].ItemType = 501;
							break;
						case "em_wpna2_":
							Form1.ItemListArr[i].ItemType = 502;
							break;
						case "em_wpna3_":
							Form1.ItemListArr[i].ItemType = 503;
							break;
						case "em_wpna4_":
							Form1.ItemListArr[i].ItemType = 504;
							break;
						// For the lettered groups, the "n" prefix gives 250 plus the group value,
						// so "em_wpnan_" gives 260 and "em_wpnbn_" gives 261.
						case "em_wpnan_":
						case "em_im260_":
							Form1.ItemListArr[i].ItemType = 260;
							break;
						case "em_wpnb1_":
							Form1.ItemListArr[i].ItemType = 511;
							break;
						case "em_wpnb2_":
							Form1.ItemListArr[i].ItemType = 512;
							break;
						case "em_wpnb3_":
							Form1.ItemListArr[i].ItemType = 513;
							break;
						case "em_wpnb4_":
							Form1.ItemListArr[i].ItemType = 514;
							break;
						case "em_wpnbn_":
						case "em_im261_":
							Form1.ItemListArr[i].ItemType = 261;
							break;
						case "em_wpnc1_":
							Form1.ItemListArr[i].ItemType = 521;
							break;
						case "em_wpnc2_":
							Form1.ItemListArr[i].ItemType = 522;
							break;
						case "em_wpnc3_":
							Form1.ItemListArr[i].ItemType = 523;
							break;
						case "em_wpnc4_":
							Form1.ItemListArr[i].ItemType = 524;
							break;
						case "em_wpncn_":
						case "em_im262_":
							Form1.ItemListArr[i].ItemType = 262;
							break;
						// 999 lies outside every numbered range used above, so this prefix cannot
						// collide with another code.
						case "em_imeff_":
							Form1.ItemListArr[i].ItemType = 999;
							break;
						}
					}
				}
			}
			// True is also returned when ItemNumList is empty and ItemListArr is left null. The
			// return value alone cannot tell those two cases apart.
			return true;
		}

		/// <summary>
		/// Resets the shared Bounds to a fixed cube from -2000 to 2000 on every axis and always
		/// returns true. It reads CutSize, so CutSize must be positive and set before this call.
		/// </summary>
		public bool GetInitSafeBox()
		{
			// The extents are written together with the name, Number and sizes below, so every
			// field of Bounds that this method sets is replaced at once.
			Form1.Bounds.beginx = -2000f;
			Form1.Bounds.beginy = -2000f;
			Form1.Bounds.beginz = -2000f;
			Form1.Bounds.endx = 2000f;
			Form1.Bounds.endy = 2000f;
			Form1.Bounds.endz = 2000f;
			// A Number of -1 cannot be a valid array index, and "EmptyMod" is a fixed placeholder
			// name.
			Form1.Bounds.name = "EmptyMod";
			Form1.Bounds.Number = -1;
			// Each length is end minus begin: 2000 − (−2000) = 4000. The literals must be changed
			// together with the extents to stay consistent.
			Form1.Bounds.xlen = 4000f;
			Form1.Bounds.ylen = 4000f;
			Form1.Bounds.zlen = 4000f;
			// The cell count is the truncated length divided by CutSize, plus one, which covers
			// any remainder. With CutSize 100 this gives 40 + 1 = 41. With CutSize 300, 4000 / 300
			// = 13.33 truncates to 13, which gives 14 cells.
			Form1.Bounds.xnum = (int)(Form1.Bounds.xlen / Form1.CutSize) + 1;
			Form1.Bounds.ynum = (int)(Form1.Bounds.ylen / Form1.CutSize) + 1;
			Form1.Bounds.znum = (int)(Form1.Bounds.zlen / Form1.CutSize) + 1;
			return true;
		}
	}
}
