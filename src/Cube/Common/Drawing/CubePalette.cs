/*
 * Supplies two fixed color tables as Color arrays: a 256-entry table and a 40-entry table. Each
 * property builds a new array on every read, so a caller can change the returned array without
 * affecting any other caller or later reads. All entries are created with the three-argument
 * Color.FromArgb, so each color is fully opaque (alpha 255). The class holds no state, and its
 * properties can be read in any order.
 */
using System.Drawing;

namespace TelbeRo.Cube.Common.Drawing {
	/// <summary>
	/// Static holder with no fields; both properties are pure getters.
	/// </summary>
	internal static class CubePalette {
		/// <summary>
		/// 256色キューブカラーパレットを取得する
		/// </summary>
		internal static Color[] Cube256Palette {
			// A new array is allocated on each access, so a caller that keeps the result and edits
			// it changes only its own copy. Repeated reads in a loop allocate 256 Color values
			// each time, so callers that index often should read it once and keep the result.
			get {
				// The table has 128 rows of two entries each, 256 in all, indexed 0 to 255. An
				// entry's position is its index, so adding, removing or reordering a row shifts
				// the color returned at every later index. For example, dropping one row would
				// move the color now at index 255 to index 253. It would also leave the array with
				// 254 entries, so an index of 254 or 255 would then throw
				// IndexOutOfRangeException.
				return new Color[]{
					Color.FromArgb(  0,  0,  0 ),Color.FromArgb( 16, 16, 16 ),
					Color.FromArgb( 32, 32, 32 ),Color.FromArgb( 48, 48, 48 ),
					Color.FromArgb( 64, 64, 64 ),Color.FromArgb( 80, 80, 80 ),
					Color.FromArgb( 96, 96, 96 ),Color.FromArgb(112,112,112 ),
					Color.FromArgb(128,128,128 ),Color.FromArgb(144,144,144 ),
					Color.FromArgb(160,160,160 ),Color.FromArgb(176,176,176 ),
					Color.FromArgb(192,192,192 ),Color.FromArgb(208,208,208 ),
					Color.FromArgb(224,224,224 ),Color.FromArgb(240,240,240 ),
					Color.FromArgb(224,160,160 ),Color.FromArgb(192,128,128 ),
					Color.FromArgb(128, 64, 64 ),Color.FromArgb( 64,  0,  0 ),
					Color.FromArgb( 64, 16,  0 ),Color.FromArgb( 64, 64,  0 ),
					Color.FromArgb( 48, 64,  0 ),Color.FromArgb(  0, 64,  0 ),
					Color.FromArgb(  0, 64, 16 ),Color.FromArgb(  0, 64, 64 ),
					Color.FromArgb(  0, 48, 64 ),Color.FromArgb(  0,  0, 64 ),
					Color.FromArgb( 64,  0, 64 ),Color.FromArgb(128, 64, 96 ),
					Color.FromArgb(192,128,160 ),Color.FromArgb(224,160,192 ),
					Color.FromArgb(255,192,192 ),Color.FromArgb(224,192,160 ),
					Color.FromArgb(192,160,128 ),Color.FromArgb(128, 96, 64 ),
					Color.FromArgb(128,128, 64 ),Color.FromArgb( 96,128, 64 ),
					Color.FromArgb( 64,128, 64 ),Color.FromArgb( 64,128, 96 ),
					Color.FromArgb( 64,128,128 ),Color.FromArgb( 64, 96,128 ),
					Color.FromArgb( 64, 64,128 ),Color.FromArgb( 96, 64,128 ),
					Color.FromArgb(128, 64,128 ),Color.FromArgb(192,128,192 ),
					Color.FromArgb(224,160,208 ),Color.FromArgb(255,192,224 ),
					Color.FromArgb(255,128,128 ),Color.FromArgb(255,224,192 ),
					Color.FromArgb(224,208,160 ),Color.FromArgb(192,176,128 ),
					Color.FromArgb(192,192,128 ),Color.FromArgb(160,192,128 ),
					Color.FromArgb(128,192,128 ),Color.FromArgb(128,192,160 ),
					Color.FromArgb(128,192,192 ),Color.FromArgb(128,160,192 ),
					Color.FromArgb(128,144,192 ),Color.FromArgb(128,128,192 ),
					Color.FromArgb(160,128,192 ),Color.FromArgb(224,160,224 ),
					Color.FromArgb(255,192,240 ),Color.FromArgb(255,128,192 ),
					Color.FromArgb(224, 96, 96 ),Color.FromArgb(255,192,128 ),
					Color.FromArgb(255,240,192 ),Color.FromArgb(224,224,160 ),
					Color.FromArgb(192,224,160 ),Color.FromArgb(160,224,160 ),
					Color.FromArgb(160,224,176 ),Color.FromArgb(160,224,192 ),
					Color.FromArgb(160,224,224 ),Color.FromArgb(160,192,224 ),
					Color.FromArgb(160,176,224 ),Color.FromArgb(160,160,224 ),
					Color.FromArgb(192,160,224 ),Color.FromArgb(255,192,255 ),
					Color.FromArgb(255,128,224 ),Color.FromArgb(224, 96,160 ),
					Color.FromArgb(192, 64, 64 ),Color.FromArgb(224,160, 96 ),
					Color.FromArgb(255,224,128 ),Color.FromArgb(255,255,192 ),
					Color.FromArgb(224,255,192 ),Color.FromArgb(192,255,192 ),
					Color.FromArgb(192,255,208 ),Color.FromArgb(192,255,224 ),
					Color.FromArgb(192,255,255 ),Color.FromArgb(192,224,255 ),
					Color.FromArgb(192,208,255 ),Color.FromArgb(192,192,255 ),
					Color.FromArgb(224,192,255 ),Color.FromArgb(255,128,255 ),
					Color.FromArgb(224, 96,192 ),Color.FromArgb(192, 64,128 ),
					Color.FromArgb(160, 32, 32 ),Color.FromArgb(192,128, 64 ),
					Color.FromArgb(224,192, 96 ),Color.FromArgb(255,255,128 ),
					Color.FromArgb(192,255,128 ),Color.FromArgb(128,255,128 ),
					Color.FromArgb(128,255,160 ),Color.FromArgb(128,255,192 ),
					Color.FromArgb(128,255,255 ),Color.FromArgb(128,192,255 ),
					Color.FromArgb(128,160,255 ),Color.FromArgb(128,128,255 ),
					Color.FromArgb(192,128,255 ),Color.FromArgb(224, 96,224 ),
					Color.FromArgb(192, 64,160 ),Color.FromArgb(160, 32, 96 ),
					Color.FromArgb(128,  0,  0 ),Color.FromArgb(160, 96, 32 ),
					Color.FromArgb(192,160, 64 ),Color.FromArgb(224,224, 96 ),
					Color.FromArgb(160,224, 96 ),Color.FromArgb( 96,224, 96 ),
					Color.FromArgb( 96,224,128 ),Color.FromArgb( 96,224,160 ),
					Color.FromArgb( 96,224,224 ),Color.FromArgb( 96,160,224 ),
					Color.FromArgb( 96,128,224 ),Color.FromArgb( 96, 96,224 ),
					Color.FromArgb(160, 96,224 ),Color.FromArgb(192, 64,192 ),
					Color.FromArgb(160, 32,128 ),Color.FromArgb(128,  0, 64 ),
					Color.FromArgb(192,  0,  0 ),Color.FromArgb(128, 32,  0 ),
					Color.FromArgb(160,128, 32 ),Color.FromArgb(192,192, 64 ),
					Color.FromArgb(128,192, 64 ),Color.FromArgb( 64,192, 64 ),
					Color.FromArgb( 64,192, 96 ),Color.FromArgb( 64,192,128 ),
					Color.FromArgb( 64,192,192 ),Color.FromArgb( 64,128,192 ),
					Color.FromArgb( 64, 96,192 ),Color.FromArgb( 64, 64,192 ),
					Color.FromArgb(128, 64,192 ),Color.FromArgb(160, 32,160 ),
					Color.FromArgb(128,  0, 96 ),Color.FromArgb(192,  0, 64 ),
					Color.FromArgb(224, 32, 32 ),Color.FromArgb(192, 64,  0 ),
					Color.FromArgb(128, 64,  0 ),Color.FromArgb(160,160, 32 ),
					Color.FromArgb( 96,160, 32 ),Color.FromArgb( 32,160, 32 ),
					Color.FromArgb( 32,160, 64 ),Color.FromArgb( 32,160, 96 ),
					Color.FromArgb( 32,160,160 ),Color.FromArgb( 32, 96,160 ),
					Color.FromArgb( 32, 64,160 ),Color.FromArgb( 32, 32,160 ),
					Color.FromArgb( 96, 32,160 ),Color.FromArgb(128,  0,128 ),
					Color.FromArgb(192,  0,128 ),Color.FromArgb(224, 32, 96 ),
					Color.FromArgb(255, 64, 64 ),Color.FromArgb(224, 96, 32 ),
					Color.FromArgb(192,128,  0 ),Color.FromArgb(128,128,  0 ),
					Color.FromArgb( 96,128,  0 ),Color.FromArgb( 64,128,  0 ),
					Color.FromArgb(  0,128,  0 ),Color.FromArgb(  0,128, 32 ),
					Color.FromArgb(  0, 96,128 ),Color.FromArgb(  0, 64,128 ),
					Color.FromArgb(  0,  0,128 ),Color.FromArgb( 32,  0,128 ),
					Color.FromArgb( 64,  0,128 ),Color.FromArgb(192,  0,192 ),
					Color.FromArgb(224, 32,160 ),Color.FromArgb(255, 64,128 ),
					Color.FromArgb(255,  0,  0 ),Color.FromArgb(255,128, 64 ),
					Color.FromArgb(224,160, 32 ),Color.FromArgb(192,192,  0 ),
					Color.FromArgb(128,192,  0 ),Color.FromArgb( 64,192,  0 ),
					Color.FromArgb(  0,192,  0 ),Color.FromArgb(  0,128, 64 ),
					Color.FromArgb(  0,128,128 ),Color.FromArgb(  0, 64,192 ),
					Color.FromArgb(  0,  0,192 ),Color.FromArgb( 64,  0,192 ),
					Color.FromArgb(128,  0,192 ),Color.FromArgb(224, 32,224 ),
					Color.FromArgb(255, 64,192 ),Color.FromArgb(255,  0, 64 ),
					Color.FromArgb(255, 64,  0 ),Color.FromArgb(255,128,  0 ),
					Color.FromArgb(255,192, 64 ),Color.FromArgb(224,224, 32 ),
					Color.FromArgb(160,224, 32 ),Color.FromArgb( 96,224, 32 ),
					Color.FromArgb(  0,192, 64 ),Color.FromArgb(  0,192,128 ),
					Color.FromArgb(  0,192,192 ),Color.FromArgb(  0,128,192 ),
					Color.FromArgb( 32, 32,224 ),Color.FromArgb( 96, 32,224 ),
					Color.FromArgb(160, 32,224 ),Color.FromArgb(255, 64,255 ),
					Color.FromArgb(255,  0,192 ),Color.FromArgb(255,  0,128 ),
					Color.FromArgb(192,220,192 ),Color.FromArgb(255,192,  0 ),
					Color.FromArgb(255,255,  0 ),Color.FromArgb(255,255, 64 ),
					Color.FromArgb(192,255, 64 ),Color.FromArgb( 32,224, 32 ),
					Color.FromArgb( 32,224, 96 ),Color.FromArgb( 32,224,160 ),
					Color.FromArgb( 32,224,224 ),Color.FromArgb( 32,160,224 ),
					Color.FromArgb( 32, 96,224 ),Color.FromArgb(128, 64,255 ),
					Color.FromArgb(192, 64,255 ),Color.FromArgb(192,  0,255 ),
					Color.FromArgb(255,  0,255 ),Color.FromArgb(255,232,216 ),
					Color.FromArgb(164,200,240 ),Color.FromArgb(255,251,240 ),
					Color.FromArgb(192,255,  0 ),Color.FromArgb(128,255,  0 ),
					Color.FromArgb(128,255, 64 ),Color.FromArgb( 64,255, 64 ),
					Color.FromArgb( 64,255,128 ),Color.FromArgb( 64,255,192 ),
					Color.FromArgb( 64,255,255 ),Color.FromArgb( 64,192,255 ),
					Color.FromArgb( 64,128,255 ),Color.FromArgb( 64, 64,255 ),
					Color.FromArgb( 64,  0,255 ),Color.FromArgb(128,  0,255 ),
					Color.FromArgb(255,224,200 ),Color.FromArgb(255,216,184 ),
					Color.FromArgb(160,160,164 ),Color.FromArgb(  1,220,220 ),
					Color.FromArgb(  0,160,255 ),Color.FromArgb( 64,255,  0 ),
					Color.FromArgb(  0,255,  0 ),Color.FromArgb(  0,255, 64 ),
					Color.FromArgb(  0,255,128 ),Color.FromArgb(  0,255,192 ),
					Color.FromArgb(  0,255,255 ),Color.FromArgb(  0,192,255 ),
					Color.FromArgb(  0,128,255 ),Color.FromArgb(  0, 64,255 ),
					Color.FromArgb(  0,  0,255 ),Color.FromArgb(255,208,168 ),
					Color.FromArgb(255,196,152 ),Color.FromArgb(255,255,255 ),
				};
			}
		}

		/// <summary>
		/// CUBE・CubeEX40色パレットを取得する
		/// </summary>
		internal static Color[] Cube40Palette {
			// Like Cube256Palette, this builds a fresh array on every read instead of sharing one
			// static instance.
			get {
				// The table has 40 entries, one per row, indexed 0 to 39. Any index of 40 or more
				// throws IndexOutOfRangeException. Keep the row order, since each entry's index is
				// fixed by its position.
				Color[] CubeDefaultPal = {
				 　Color.FromArgb( 0, 0, 0 ),
				 　Color.FromArgb( 160, 96, 32 ),
				 　Color.FromArgb( 160, 32, 32 ),
				 　Color.FromArgb(  96, 32,160 ),
				 　Color.FromArgb(   0,  0,255 ),
				 　Color.FromArgb(  64, 64,  0 ),
				 　Color.FromArgb(  96,128,  0 ),
				 　Color.FromArgb( 255,128,  0 ),
				 　Color.FromArgb(  80, 80, 80 ),
				 　Color.FromArgb( 224,160, 32 ),
				 　Color.FromArgb( 255,  0,  0 ),
				 　Color.FromArgb( 192,  0,255 ),
				 　Color.FromArgb(  64,128,255 ),
				 　Color.FromArgb(   0,128, 32 ),
				 　Color.FromArgb(  64,192,  0 ),
				 　Color.FromArgb( 255,192, 64 ),
				 　Color.FromArgb( 144,144,144 ),
				 　Color.FromArgb( 255,192,128 ),
				 　Color.FromArgb( 224, 96, 32 ),
				 　Color.FromArgb( 255,  0,255 ),
				 　Color.FromArgb(  64,192,255 ),
				 　Color.FromArgb(   0,192,128 ),
				 　Color.FromArgb(   0,255,  0 ),
				 　Color.FromArgb( 255,255,  0 ),
				 　Color.FromArgb( 176,176,176 ),
				 　Color.FromArgb( 255,216,184 ),
				 　Color.FromArgb( 255,128,128 ),
				 　Color.FromArgb( 255,128,224 ),
				 　Color.FromArgb(   0,255,255 ),
				 　Color.FromArgb(   0,255,192 ),
				 　Color.FromArgb( 192,255,  0 ),
				 　Color.FromArgb( 255,255,192 ),
				 　Color.FromArgb( 224,224,224 ),
				 　Color.FromArgb( 255,232,216 ),
				 　Color.FromArgb( 255,192,192 ),
				 　Color.FromArgb( 255,192,240 ),
				 　Color.FromArgb( 192,255,255 ),
				 　Color.FromArgb( 192,255,224 ),
				 　Color.FromArgb( 224,255,192 ),
				 　Color.FromArgb( 255,255,255 )
				};
				// Returns the newly built local array, so changes a caller makes to it are not
				// seen by the next read.
				return CubeDefaultPal;
			}
		}
	}
}
