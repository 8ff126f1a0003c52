/*
 * Builds a sorted catalogue of installed font families once per process by having GDI enumerate
 * every font on the screen device context, then answers lookups by family name from that
 * catalogue. The static constructor calls EnumerateFonts before any member is used. That method
 * passes an unmanaged LOGFONT asking for all character sets, with EnumFontProc as the callback.
 * The callback folds each reported face into one FontInfo per family, merging repeat reports into
 * that entry's charset list and flags. GetFontInfo only reads the shared dictionary and makes no
 * further GDI calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Gdi
{
    internal class FontInfo
    {
        /// <summary>
        /// Family name with any leading '@' removed; ToString returns it.
        /// </summary>
        internal string FontFamily = "";
        /// <summary>
        /// The FontType GDI passed with the first report of this family; later reports for the same
        /// family leave it unchanged.
        /// </summary>
        internal int FontTypeInfo;
        /// <summary>
        /// Distinct lfCharSet values reported for this family, in the order GDI delivered them.
        /// </summary>
        internal List<int> CharSets;
        /// <summary>
        /// Set once any '@'-prefixed variant of the family is reported.
        /// </summary>
        internal bool IsVertical;
        /// <summary>
        /// Set once any report for the family carries SYMBOL_CHARSET.
        /// </summary>
        internal bool IsSymbolFont;

        /// <summary>
        /// Shared catalogue keyed by stripped family name, using the default comparer, so keys are
        /// case-sensitive; filled only during static initialisation.
        /// </summary>
        static SortedDictionary<string, FontInfo> fontInfos;

        [DllImport ("user32.dll", CharSet = CharSet.None, EntryPoint = "GetDC", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport ("user32.dll", CharSet = CharSet.None, EntryPoint = "ReleaseDC", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        private static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport ("gdi32.dll", CharSet = CharSet.Auto, EntryPoint = "EnumFontFamiliesEx", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        private static extern int EnumFontFamiliesEx(IntPtr hdc, [In] IntPtr lpLogfont, EnumFontExDelegate lpEnumFontFamExProc, IntPtr lParam, uint dwFlags);

        /// <summary>
        /// Returns null for an empty or unknown name; matching is exact, so "arial" does not find
        /// "Arial". A null name reaches ContainsKey, which throws ArgumentNullException.
        /// </summary>
        internal static FontInfo GetFontInfo(string fontName)
        {
            FontInfo tempInfo= null;
            if(fontName=="")return tempInfo;
            if(fontInfos.ContainsKey(fontName)){
              tempInfo=fontInfos[fontName];
            }
            return tempInfo;
        }

        /// <summary>
        /// Guarantees the catalogue exists before first use; if enumeration throws, later uses of
        /// the type fail with TypeInitializationException.
        /// </summary>
        static FontInfo()
        {
            EnumerateFonts();
        }

        public override string ToString()
        {
            return FontFamily;
        }

        /// <summary>
        /// Uses the desktop DC from GetDC(IntPtr.Zero) and returns a snapshot array of the
        /// catalogue.
        /// </summary>
        private static KeyValuePair<string, FontInfo>[] EnumerateFonts()
        {
            // DEFAULT_CHARSET with an empty face name asks EnumFontFamiliesEx for every face in
            // every character set, so one family can arrive many times.
            FontInfo.LOGFONT LFText = CreateLogfont("");

            // Must exist before the enumeration call, because EnumFontProc writes into it.
            fontInfos = new SortedDictionary<string, FontInfo>();

            IntPtr DC = GetDC(IntPtr.Zero);
            // The API takes the LOGFONT as a raw pointer, so it is copied into unmanaged memory
            // first.
            IntPtr LFTextPtr = Marshal.AllocHGlobal(Marshal.SizeOf(LFText));
            Marshal.StructureToPtr(LFText, LFTextPtr, true);
            try
            {
                FontInfo.EnumFontExDelegate callback = new FontInfo.EnumFontExDelegate(EnumFontProc);
                EnumFontFamiliesEx(DC, LFTextPtr, callback, IntPtr.Zero, 0);
            }
            finally
            {
                // Runs even if enumeration throws, so the buffer and the DC are always released.
                Marshal.FreeHGlobal(LFTextPtr);
                ReleaseDC(IntPtr.Zero, DC);
            }

            return fontInfos.ToArray();
        }

        /// <summary>
        /// Every path returns 1, which tells GDI to keep enumerating, so all faces are visited.
        /// </summary>
        private static int EnumFontProc(ref FontInfo.ENUMLOGFONTEX lpelfe, ref FontInfo.NEWTEXTMETRICEX lpntme, int FontType, int lParam)
        {
            string tempFontFamily = lpelfe.elfLogFont.lfFaceName;
            if (tempFontFamily == "") return 1;

            bool vertFont = false;
            string temptempFontFamily;
            // An '@' prefix marks a vertical variant; stripping it merges the variant into its
            // horizontal family, and a bare "@" is skipped.
            if (lpelfe.elfLogFont.lfFaceName[0] == '@')
            {
                vertFont = true;
                temptempFontFamily = tempFontFamily.Remove(0, 1);
                if (temptempFontFamily == "") return 1;
                tempFontFamily = temptempFontFamily;
            }


            // Example: "Foo" reported with 0, then "@Foo" with 0, then "Foo" with 2 gives CharSets
            // [0, 2], IsVertical and IsSymbolFont.
            if (fontInfos.ContainsKey(tempFontFamily))
            {
                if (fontInfos[tempFontFamily].CharSets.IndexOf((int)lpelfe.elfLogFont.lfCharSet) == -1)
                    fontInfos[tempFontFamily].CharSets.Add((int)lpelfe.elfLogFont.lfCharSet);
                if (vertFont) fontInfos[tempFontFamily].IsVertical = true;
                if (lpelfe.elfLogFont.lfCharSet == (byte)FontInfo.FontCharSet.SYMBOL_CHARSET)
                    fontInfos[tempFontFamily].IsSymbolFont = true;
                return 1;
            }

            // First sighting of the family creates its entry, seeded with this report's charset.
            FontInfo finfo = new FontInfo();
            finfo.FontFamily=tempFontFamily;
            finfo.FontTypeInfo = FontType;
            finfo.CharSets = new List<int>() { (int)lpelfe.elfLogFont.lfCharSet };
            if (vertFont) finfo.IsVertical = true;
            if (lpelfe.elfLogFont.lfCharSet == (byte)FontInfo.FontCharSet.SYMBOL_CHARSET)
                finfo.IsSymbolFont = true;
            fontInfos.Add(tempFontFamily, finfo);

            return 1;
        }

        /// <summary>
        /// Builds an all-zero LOGFONT apart from DEFAULT_CHARSET and an empty face name.
        /// </summary>
        private static FontInfo.LOGFONT CreateLogfont(string fontname)
        {
            FontInfo.LOGFONT lfw = new FontInfo.LOGFONT();
            lfw.lfHeight = 0;
            lfw.lfWidth = 0;
            lfw.lfEscapement = 0;
            lfw.lfOrientation = 0;
            lfw.lfWeight = 0;
            lfw.lfItalic = 0;
            lfw.lfUnderline = 0;
            lfw.lfStrikeOut = 0;
            lfw.lfCharSet = (byte)FontInfo.FontCharSet.DEFAULT_CHARSET;
            lfw.lfOutPrecision = 0;
            lfw.lfClipPrecision = 0;
            lfw.lfQuality = 0;
            lfw.lfPitchAndFamily = 0;
            lfw.lfFaceName = "";
            return lfw;
        }

        /// <summary>
        /// Field order mirrors Win32 LOGFONT; the face name is marshalled inline as 32 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName = string.Empty;
        }

        /// <summary>
        /// Mirrors Win32 ENUMLOGFONTEX, which GDI passes to the callback for each face it reports.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ENUMLOGFONTEX
        {
            public FontInfo.LOGFONT elfLogFont;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string  elfFullName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string  elfStyle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string elfScript;
        }

        /// <summary>
        /// Its signature must match what EnumFontFamiliesEx calls back with; EnumFontProc is bound
        /// to it.
        /// </summary>
        public delegate int EnumFontExDelegate(ref FontInfo.ENUMLOGFONTEX lpelfe, ref FontInfo.NEWTEXTMETRICEX lpntme, int FontType, int lParam);

        /// <summary>
        /// Mirrors the Win32 charset byte values that are compared against lfCharSet.
        /// </summary>
        public enum FontCharSet : byte
        {
            ANSI_CHARSET = 0,
            DEFAULT_CHARSET = 1,
            SYMBOL_CHARSET = 2,
            SHIFTJIS_CHARSET = 128,
            HANGEUL_CHARSET = 129,
            GB2312_CHARSET = 134,
            CHINESEBIG5_CHARSET = 136,
            OEM_CHARSET = 255,
            JOHAB_CHARSET = 130,
            HEBREW_CHARSET = 177,
            ARABIC_CHARSET = 178,
            GREEK_CHARSET = 161,
            TURKISH_CHARSET = 162,
            VIETNAMESE_CHARSET = 163,
            THAI_CHARSET = 222,
            EASTEUROPE_CHARSET = 238,
            RUSSIAN_CHARSET = 204,
            MAC_CHARSET = 77,
            BALTIC_CHARSET = 186,
        }

        /// <summary>
        /// Marked Flags because GDI may combine these bits in the callback's FontType argument.
        /// </summary>
        [Flags]
        public enum FontType : int
        {
            RASTER_FONTTYPE = 1,
            DEVICE_FONTTYPE = 2,
            TRUETYPE_FONTTYPE = 4
        }

        /// <summary>
        /// Mirrors Win32 NEWTEXTMETRIC, reached through NEWTEXTMETRICEX as the callback's second
        /// argument.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NEWTEXTMETRIC
        {
            public int tmHeight;
            public int tmAscent;
            public int tmDescent;
            public int tmInternalLeading;
            public int tmExternalLeading;
            public int tmAveCharWidth;
            public int tmMaxCharWidth;
            public int tmWeight;
            public int tmOverhang;
            public int tmDigitizedAspectX;
            public int tmDigitizedAspectY;
            public char tmFirstChar;
            public char tmLastChar;
            public char tmDefaultChar;
            public char tmBreakChar;
            public byte tmItalic;
            public byte tmUnderlined;
            public byte tmStruckOut;
            public byte tmPitchAndFamily;
            public byte tmCharSet;
            public uint ntmFlags;
            public uint ntmSizeEM;
            public uint ntmCellHeight;
            public uint ntmAvgWidth;
        }

        public struct NEWTEXTMETRICEX
        {
            NEWTEXTMETRIC ntmTm;
            FONTSIGNATURE ntmFontSig;
        }

        public struct FONTSIGNATURE
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            private int[] fsUsb;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            private int[] fsCsb;
        } 
    }
}
