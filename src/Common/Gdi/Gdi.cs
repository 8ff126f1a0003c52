using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Gdi {
	/// <summary>
	/// 座標を示す構造体
	/// </summary>
	struct POINT {
		/// <summary>
		/// Fields stay in x, y order because a C# struct is laid out sequentially, matching the
		/// native POINT.
		/// </summary>
		internal int x;
		internal int y;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		internal POINT( int x, int y) {
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="pt">座標を示す構造体</param>
		internal POINT( Point pt ) {
			this.x = pt.X;
			this.y = pt.Y;
		}
	}

	/// <summary>
	/// 矩形の左上と右下の座標示す構造体
	/// </summary>
	struct RECT {
		/// <summary>
		/// Fields stay in left, top, right, bottom order to match the native RECT layout.
		/// </summary>
		internal int left;
		internal int top;
		internal int right;
		internal int bottom;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="rect">矩形</param>
		internal RECT( Rectangle rect ) {
			this.left = rect.Left;
			this.top = rect.Top;
			// Right and bottom are the outer edges: Rectangle(10, 20, 30, 40) gives right 40 and
			// bottom 60.
			this.right = rect.Right;
			this.bottom = rect.Bottom;
		}
	}

	/// <summary>
	/// デバイスコンテキスト(Device Context)
	/// </summary>
	class DC : IDisposable {
		/// <summary>
		/// ビット ブロック転送でソースの色を宛先の色にコピーする
		/// </summary>
		private const int SRCCOPY = 13369376;

		/// <summary>
		/// 指定したデバイス コンテキスト (DC: device context) を削除する
		/// </summary>
		/// <param name="hdc">デバイスコンテキストのハンドル</param>
		/// <returns>
		/// 関数が成功すると、戻り値はゼロ以外の値になります。
		/// 関数が失敗すると、戻り値はNULLになります。
		/// </returns>
		[DllImport("gdi32.dll")]
		private static extern int DeleteDC (IntPtr hdc);

		/// <summary>
		/// メモリ デバイス コンテキスト (DC) を作成する 
		/// </summary>
		/// <param name="hdc">既存のデバイスコンテキストのハンドル</param>
		/// <returns>
		/// 関数が成功すると、戻り値はメモリデバイスコンテキストのハンドルになります。
		/// 関数が失敗すると、戻り値はNULLになります。
		/// </returns>
		[DllImport ("gdi32.dll")]
		protected static extern IntPtr CreateCompatibleDC(IntPtr hdc) ;

		/// <summary>
		/// 関数は、DCに指定されたオブジェクトを選択します。
		/// </summary>
		/// <param name="hdc">デバイスコンテキストのハンドル</param>
		/// <param name="hgdiobj">選択するオブジェクトのハンドル</param>
		/// <returns>
		/// オブジェクトが正常に選択された場合、戻り値は、 
		/// 新しい選択オブジェクトを交換するのに特定の型のオブジェクトです。
		/// 指定された値が特定の型ではない場合、戻り値はNULLです。
		/// </returns>
		[DllImport ("gdi32.dll")]
		private static extern IntPtr SelectObject (IntPtr hdc, IntPtr hgdiobj) ;

		/// <summary>
		/// 宛先デバイスコンテキストから、指定したソースデバイスコンテキストにビット ブロック転送
		/// </summary>
		/// <param name="hDestDC">ブロック転送の宛先となるデバイスコンテキストのハンドル</param>
		/// <param name="x">ブロック転送による影響を受ける矩形の左上コーナーの、出力論理 X 座標</param>
		/// <param name="y">ブロック転送による影響を受ける矩形の左上コーナーの、出力論理 Y 座標</param>
		/// <param name="nWidth">転送先の長方形の幅 (ロジカル単位)</param>
		/// <param name="nHeight">転送先の長方形の高さ (ロジカル単位 )</param>
		/// <param name="hSrcDC">ビット ブロック転送の送信元となるデバイスコンテキストのハンドル</param>
		/// <param name="xSrc">送信元の矩形の左上隅の論理 X 座標</param>
		/// <param name="ySrc">送信元の矩形の左上隅の論理 Y 座標</param>
		/// <param name="dwRop">転送の方法 ( ラスタ オペレーション コード)</param>
		/// <returns>戻り値は成功の場合は 1、失敗の場合は 0 になります。</returns>
		[DllImport("gdi32.dll")]
		private static extern int BitBlt(IntPtr hDestDC, int x, int y, int nWidth,
				int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop) ;

		/// <summary>
		/// デバイスコンテキストのハンドル
		/// </summary>
		protected IntPtr dc = IntPtr.Zero;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		protected DC() { }

		/// <summary>
		/// デストラクタ
		/// </summary>
		~DC() {
			// The finalizer passes false and releases the handle only when Dispose was never
			// called.
			Dispose(false);
		}

		/// <summary>
		/// ビット ブロック転送を行う
		/// </summary>
		/// <param name="x">ブロック転送による影響を受ける矩形の左上コーナーの、出力論理 X 座標</param>
		/// <param name="y">ブロック転送による影響を受ける矩形の左上コーナーの、出力論理 Y 座標</param>
		/// <param name="width">転送先の長方形の幅 (ロジカル単位)</param>
		/// <param name="height">転送先の長方形の高さ (ロジカル単位 )</param>
		/// <param name="dcSrc">送信元となるデバイスコンテキストのハンドル</param>
		/// <param name="xSrc">送信元の矩形の左上隅の論理 X 座標</param>
		/// <param name="ySrc">送信元の矩形の左上隅の論理 Y 座標</param>
		/// <param name="dwRop">転送の方法 ( ラスタ オペレーション コード)</param>
		/// <returns>戻り値は成功の場合は 1、失敗の場合は 0 になります。</returns>
		internal int BitBlt(int x, int y, int width, int height, 
		                    DC dcSrc, int xSrc, int ySrc, int dwRop = SRCCOPY) {
			// By default SRCCOPY copies the source pixels unchanged.
			return BitBlt(Handle, x, y, width, height, dcSrc.Handle, xSrc, ySrc, dwRop);
		}

		internal int BitBlt(Rectangle rc, DC dcSrc) {
			// Copies the same area to the same place: for rc (10, 10, 50, 20), source pixels from
			// (10, 10) to (60, 30) land at (10, 10) here.
			return BitBlt(rc.X, rc.Y, rc.Width, rc.Height, dcSrc, rc.X, rc.Y, SRCCOPY);
		}

		/// <summary>
		/// 関数は、DCに指定されたオブジェクトを選択します。
		/// </summary>
		/// <param name="hgdiobj">選択するオブジェクトのハンドル</param>
		/// <returns>
		/// オブジェクトが正常に選択された場合、戻り値は、 
		/// 新しい選択オブジェクトを交換するのに特定の型のオブジェクトです。
		/// 指定された値が特定の型ではない場合、戻り値はNULLです。
		/// </returns>        
		internal IntPtr SelectObject(IntPtr hgdiobj) {
			return SelectObject(dc, hgdiobj);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			// Zeroing dc after deletion makes a second Dispose, or a later finalizer, do nothing.
			if (dc != IntPtr.Zero) {
				DeleteDC(dc);
				dc = IntPtr.Zero;
			}
		}

		/// <summary>
		/// IDisposableのDispose実装
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		/// <summary>
		/// デバイスコンテキストのハンドル
		/// </summary>
		internal IntPtr Handle {
			// Zero after disposal or when creating the context failed.
			get { return dc; }
		}
	}

	/// <summary>
	/// ウインドウのクライアント領域のデバイスコンテキスト
	/// </summary>
	class ClientDC : DC {
		/// <summary>
		/// 共通デバイス コンテキスト (DC) を取得する
		/// </summary>
		/// <param name="hwnd">共通DCを取得するウインドウのハンドル</param>
		/// <returns>
		/// 関数が成功すると、戻り値は出力 DC のクライアント領域に対するハンドルです
		/// 関数が失敗すると、戻り値はNULLです。
		/// </returns>
		[DllImport("user32.dll")] 
		private static extern IntPtr GetDC (IntPtr hwnd) ; 

		/// <summary>
		/// A DC obtained with GetDC is given back with ReleaseDC, not deleted, which is why Dispose
		/// is overridden.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr ReleaseDC (IntPtr hwnd, IntPtr hdc) ;

		private IntPtr hwnd = IntPtr.Zero;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="hwnd">共有DCを取得するウインドウのハンドル</param>
		internal ClientDC(IntPtr hwnd) {
			// GetDC returns zero on failure; Dispose then skips ReleaseDC.
			dc = GetDC(hwnd);
			this.hwnd = hwnd;
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The base method is not called here because it would also delete this handle.
			if (dc != IntPtr.Zero) {
				ReleaseDC(hwnd, dc);
				dc = IntPtr.Zero;
				hwnd = IntPtr.Zero;
			}
		}
	}

	/// <summary>
	/// ビットマップ専用デバイスコンテキスト
	/// </summary>
	class BitmapDC : DC {
		/// <summary>
		/// The object that was selected in the new DC before the caller's bitmap; it is put back on
		/// disposal.
		/// </summary>
		private IntPtr oldBitmap = IntPtr.Zero;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="bitmapHandle">ビットマップのハンドル</param>
		internal BitmapDC(IntPtr bitmapHandle) {
			// デバイスコンテキストの作成
			dc = CreateCompatibleDC(IntPtr.Zero);
			// ビットマップをDCに関連付ける
			oldBitmap = SelectObject(bitmapHandle);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The original object is selected again before the DC is deleted, so the caller's
			// bitmap is no longer held by it. The bitmap itself is never deleted here.
			SelectObject(oldBitmap);
			base.Dispose (disposing);
		}
	}
}
