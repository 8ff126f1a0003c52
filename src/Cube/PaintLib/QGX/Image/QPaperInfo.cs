/*
 * Turns paper kinds into width and height sizes and holds one sheet's settings: kind, print area
 * and a free paper size. The first switch in GetPaperSizeFromKind picks a portrait base size for a
 * kind. Kinds it doesn't list fall back to a caller-supplied free size. A second switch then swaps
 * the dimensions for landscape kinds. Both the constructor and Dispose go through Init, which
 * resets every instance property from the static PaperKindDefault.
 */
namespace TelbeRo.Cube.PaintLib.QGX.Image
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using TelbeRo.Cube.PaintLib.QGX.Dimension;

    /// <summary>
    /// 用紙情報
    /// </summary>
    public class QPaperInfo
    {
        /// <summary>
        /// Each stored size is in portrait form, with width smaller than height; landscape kinds
        /// get the swapped pair at lookup time.
        /// </summary>
        public static readonly QSize PaperSizeB5 = new QSize(1820, 2570);
        public static readonly QSize PaperSizeA4 = new QSize(2100, 2970);
        public static readonly QSize PaperSizeB4 = new QSize(2570, 3640);
        public static readonly QSize PaperSizeA3 = new QSize(2970, 4200);
        public static readonly QSize PaperSizeHagaki = new QSize(1000, 1480);

        #region < プロパティ >

        /// <summary>
        /// 用紙種類
        /// </summary>
        public virtual QPaperKind PaperKind
        {
            get;
            set;
        }

        /// <summary>
        /// 印字領域
        /// </summary>
        public virtual QRect PrintArea
        {
            get;
            set;
        }

        /// <summary>
        /// 自由用紙サイズ
        /// </summary>
        public virtual QSize FreePaperSize
        {
            get;
            set;
        }

        /// <summary>
        /// 用紙種類デフォルト
        /// </summary>
        public static QPaperKind PaperKindDefault
        {
            get;
            set;
        }

        #endregion

        #region < コンストラクタ >

        /// <summary>
        /// 用紙情報クラスのデフォルトオブジェクトを初期化します
        /// </summary>
        public QPaperInfo()
        {
            Init();
        }

        static QPaperInfo()
        {
            // Later changes to PaperKindDefault affect only objects constructed or reset after the
            // change.
            PaperKindDefault = QPaperKind.A4H;
        }

        #endregion

        #region < 公開メンバ >

        /// <summary>
        /// This is virtual and called from the constructor, so an override in a derived class runs
        /// before that class's constructor body.
        /// </summary>
        protected virtual void Init()
        {
            PaperKind = PaperKindDefault;
            PrintArea = new QRect(0, 0, 0, 0);
            // With the default A4H kind this gives (2970, 2100), the A4 size swapped for
            // landscape.
            FreePaperSize = GetPaperSizeFromKind(PaperKind);
        }

        /// <summary>
        /// 用紙情報オブジェクトのリソースを解放します
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose returns the object to its constructor state, and the object stays usable
            // afterwards.
            Init();
        }

        public static QSize GetPaperSizeFromKind(QPaperKind paperKind, QSize freePaperSize)
        {
            QSize paperSize = new QSize();

            switch (paperKind)
            {
                case QPaperKind.B5V:
                case QPaperKind.B5H:
                    paperSize = PaperSizeB5;
                    break;

                case QPaperKind.A4V:
                case QPaperKind.A4H:
                    paperSize = PaperSizeA4;
                    break;

                case QPaperKind.B4V:
                case QPaperKind.B4H:
                    paperSize = PaperSizeB4;
                    break;

                case QPaperKind.A3V:
                case QPaperKind.A3H:
                    paperSize = PaperSizeA3;
                    break;

                case QPaperKind.HagakiV:
                case QPaperKind.HagakiH:
                    paperSize = PaperSizeHagaki;
                    break;

                // Any kind not listed above, FreeH included, takes the caller's freePaperSize
                // unchanged at this stage.
                default:
                    paperSize = freePaperSize;
                    break;
            }

            //横用紙タイプの場合は横向きを返す、それ以外は縦向き
            switch (paperKind)
            {
                case QPaperKind.B5H:
                case QPaperKind.A4H:
                case QPaperKind.B4H:
                case QPaperKind.A3H:
                case QPaperKind.HagakiH:
                case QPaperKind.FreeH:
                    // Width and height are swapped here, so HagakiH turns (1000, 1480) into (1480,
                    // 1000); FreeH swaps the free size the same way.
                    paperSize = new QSize(paperSize.Height, paperSize.Width);
                    break;
            }
            return paperSize;
        }

        public static QSize GetPaperSizeFromKind(QPaperKind paperKind)
        {
            // The one-argument overload passes (0, 0) as the free size, so kinds without a fixed
            // size come back as (0, 0).
            return GetPaperSizeFromKind(paperKind, new QSize(0, 0));
        }
        #endregion
    }
}
