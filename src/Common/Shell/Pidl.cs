/*
 * Wraps a shell item ID list held in COM task memory: a chain of items, each starting with its
 * byte length cb, ended by an item whose cb is zero. The object owns that buffer and frees it with
 * CoTaskMemFree on Dispose or finalization. Properties walk the chain by cb to copy out the last
 * item or the parent, size the buffer, or compare bytes, and each such copy is a new
 * CoTaskMemAlloc buffer the caller must dispose. Shell calls turn the list into a path, display
 * name, icon or system icon index, and ShellFolder turns paths into lists and binds folders.
 * Members that read the list throw ObjectDisposedException once it is freed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TelbeRo.Common.Shell {
  /// <summary>
  /// PIDL
  /// </summary>
  internal class Pidl : IDisposable {
    #region PInvoke
    [DllImport("ole32.dll")]
    private static extern IntPtr CoTaskMemAlloc(uint size);

    [DllImport("ole32.dll")]
    private static extern void CoTaskMemFree(IntPtr ptr);

    [DllImport("shell32.dll")]
    private static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, out IntPtr ppidl);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern int SHGetPathFromIDList(IntPtr pidl, StringBuilder pszPath);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr SHGetFileInfo(IntPtr pidl, uint dwFileAttributes, out SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

    [DllImport("user32.dll")]
    internal static extern bool DestroyIcon(IntPtr handle);
    #endregion PInvoke

    /// <summary>pidlのハンドル</summary>
    private IntPtr pidl = IntPtr.Zero;

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ。
    /// Pidlの所有権を譲渡して作成します。
    /// Pidlの解放はCoTaskMemFreeにて行われます。
    /// </summary>
    /// <param name="pidl">pidlのハンドル。</param>
    internal Pidl(IntPtr pidl){
      // The pointer is stored as is, so from here on this object frees it and the caller must not
      // free or reuse it.
      this.pidl = pidl;
    }

    /// <summary>
    /// デストラクタ。
    /// </summary>
    ~Pidl(){
      // Frees the unmanaged buffer when Dispose was never called.
      Dispose(false);
    }
    #endregion コンストラクタ

    /// <summary>
    /// pidlへアクセスします。
    /// </summary>
    internal IntPtr MyPidl{
      get{
        // Zero means Dispose already freed the buffer, so reading through it is refused.
        if(pidl == IntPtr.Zero){
          throw new ObjectDisposedException("pidl");
        }
        return pidl;
      }
    }

    /// <summary>
    /// pidlの末尾を参照するプロパティ。
    /// </summary>
    internal unsafe Pidl TailPidl{
      get{
        ITEMIDLIST* pPidl;
        int tailPidlLength = 0, tailPidlOffset = 0, nextOffset = 0;

        //末尾のPidlの長さとオフセットを取得
        for(pPidl = (ITEMIDLIST*)MyPidl; pPidl->cb > 0; pPidl = (ITEMIDLIST*)((byte*)pPidl + pPidl->cb)){
          // Each pass overwrites these values, so after the loop they hold the last item's length
          // and start offset. For items of cb 10 and 14 the loop stops at offset 24, giving length
          // 14 and offset 10. An empty list leaves both at 0, giving a two-byte empty list.
          tailPidlLength = pPidl->cb;
          tailPidlOffset = nextOffset;
          nextOffset += pPidl->cb;
        }

        //新しいpidlのバッファを確保して中身をコピー
        IntPtr newPidl = AllocBuffer(tailPidlLength + 2);
        // The copy gets only the last item, followed by two zero bytes that form the terminating
        // empty item.
        CopyMemory(newPidl, 0, MyPidl, tailPidlOffset, tailPidlLength);

        //末尾はNULLで終端しなければならない。
        byte* pNewPidl = (byte*)newPidl;
        *(pNewPidl + tailPidlLength) = *(pNewPidl + (tailPidlLength + 1)) = 0x00;

        //コンストラクタ内でポインタの管理を行うため、CoTaskMemAllocから取得したポインタを渡す
        return new Pidl(newPidl);
      }
    }

    /// <summary>
    /// pidlの末尾を除いたpidlを参照するプロパティ。
    /// </summary>
    internal unsafe Pidl ParentPidl{
      get{
        // The desktop is the empty list and has no parent, so it yields null.
        if(IsDesktop == false){
          ITEMIDLIST* pPidl;
          int tailPidlLength = 0, nextOffset = 0;

          //末尾のPidlの開始オフセットを取得
          for(pPidl = (ITEMIDLIST*)MyPidl; pPidl->cb > 0; pPidl = (ITEMIDLIST*)((byte*)pPidl + pPidl->cb)){
            // This ends as the start offset of the last item, which is the length of all items
            // before it. For items of cb 10 and 14 it is 10, so the first item and two zero bytes
            // are copied.
            tailPidlLength = nextOffset;
            nextOffset += pPidl->cb;
          }

          //新しいpidlのバッファを確保して中身をコピー
          IntPtr newPidl = AllocBuffer(tailPidlLength + 2);
          CopyMemory(newPidl, 0, MyPidl, 0, tailPidlLength);

          //末尾はNULLで終端しなければならない。
          byte* pNewPidl = (byte*)newPidl;
          *(pNewPidl + tailPidlLength) = *(pNewPidl + (tailPidlLength + 1)) = 0x00;

          //コンストラクタ内でポインタの管理を行うため、CoTaskMemAllocから取得したポインタを渡す
          return new Pidl(newPidl);
        }
        return null;
      }
    }

    /// <summary>
    /// フォルダ毎、あるいはファイル毎のパスを参照するプロパティ。
    /// </summary>
    internal string PathName{
      get{
        StringBuilder path = new StringBuilder(260);
        // A nonzero return means success. Items with no file system path give an empty string.
        if(SHGetPathFromIDList(MyPidl, path) != 0){
          return path.ToString();
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// フォルダ毎、あるいはファイル毎の表示名を参照するプロパティ。
    /// </summary>
    internal string DisplayName{
      get{
        SHFILEINFO info = new SHFILEINFO();
        // A zero return means failure, and then an empty string is returned.
        if(GetFileInfo(ref info, SHGFI.SHGFI_DISPLAYNAME) != IntPtr.Zero){
          return info.szDisplayName;
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// 対応する大きいサイズのアイコンを参照するプロパティ。異常時はnullを返します。
    /// </summary>
    internal Bitmap LargeIcon{
      get{
        return GetIcon(true);
      }
    }

    /// <summary>
    /// 対応する小さいサイズのアイコンを参照するプロパティ。異常時はnullを返します。
    /// </summary>
    internal Bitmap SmallIcon{
      get{
        return GetIcon(false);
      }
    }

    /// <summary>
    /// Pidlのシステムイメージインデックスを参照するプロパティ。
    /// </summary>
    internal int SystemIconIndex{
      get{
        SHFILEINFO info = new SHFILEINFO();
        // On failure this returns 0, which cannot be told apart from a real index 0.
        if(GetFileInfo(ref info, SHGFI.SHGFI_SYSICONINDEX) != IntPtr.Zero){
          return info.iIcon;
        }
        return 0;
      }
    }

    /// <summary>
    /// pidlがデスクトップであるかを参照するプロパティ。
    /// </summary>
    internal unsafe bool IsDesktop{
      get{
        ITEMIDLIST* pPidl = (ITEMIDLIST*)(MyPidl);
        // A first item of length zero is the empty list, which stands for the desktop root.
        if(pPidl->cb == 0){
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// pidlのシリアライズされたバッファのバイト数を返します。
    /// </summary>
    internal unsafe int BufferSize{
      get{
        int ret = 0;

        //末尾はNULLで終端しなければならない。
        ret += 2;

        // The size is the sum of all item lengths plus 2 for the terminator, for example 10 + 14 +
        // 2 = 26.
        ITEMIDLIST* pPidl;
        for(pPidl = (ITEMIDLIST*)(MyPidl); pPidl->cb > 0; pPidl = (ITEMIDLIST*)((byte*)pPidl + pPidl->cb)){
          ret += pPidl->cb;
        }

        return ret;
      }
    }

    /// <summary>
    /// 指定した比較元Pidlと比較先Pidlが等価または子孫であるかを返します。
    /// </summary>
    /// <param name="comparePidl">比較するPidl</param>
    /// <returns>比較。子孫、あるいは同一の場合にtrue</returns>
    internal bool IsEqualOrAncestor(Pidl comparePidl){
      // Returns true when comparePidl's items, without its terminator, match the start of this
      // list, so this is comparePidl or lies beneath it. For this = 26 bytes and comparePidl = 12
      // bytes, the first 10 bytes are compared. A desktop comparePidl (size 2) compares 0 bytes
      // and always matches.
      int source = this.BufferSize;
      int dest = comparePidl.BufferSize;

      //比較元のバッファサイズが小さい場合は、比較先Pidlの子孫ではありえない
      if(source < dest){
        return false;
      }

      //比較先Pidlの長さで比較
      return CompareMemory(MyPidl, comparePidl.MyPidl, dest - 2);
    }

    /// <summary>
    /// メモリブロック毎に中身の値を比較して返します。
    /// </summary>
    /// <param name="bufA">比較元のメモリブロック</param>
    /// <param name="bufB">比較先のメモリブロック</param>
    /// <param name="length">比較するバイト数</param>
    /// <returns>比較結果</returns>
    private static unsafe bool CompareMemory(IntPtr bufA, IntPtr bufB, int length){
      // There is no bounds check, so both buffers must hold at least length bytes.
      byte* pA = (byte*)bufA;
      byte* pB = (byte*)bufB;

      for(int i = 0; i < length; i++){
        if((*(pA + i)) != (*(pB + i))){
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// メモリブロックをコピーします。
    /// </summary>
    /// <param name="bufDest">コピー先</param>
    /// <param name="indexDest">コピー先の開始オフセット</param>
    /// <param name="bufSrc">コピー元</param>
    /// <param name="indexSrc">コピー元の開始オフセット</param>
    /// <param name="length">コピーする長さ</param>
    private static unsafe void CopyMemory(IntPtr bufDest, int indexDest, IntPtr bufSrc, int indexSrc, int length){
      // The caller must size both buffers to cover the offset plus length.
      byte* pDest = (byte*)bufDest;
      byte* pSrc = (byte*)bufSrc;

      for(int i = 0; i < length; i++){
        *(pDest + (i + indexDest)) = *(pSrc + (i + indexSrc));
      }
    }

    /// <summary>
    /// COMメモリをサイズで確保します。
    /// </summary>
    /// <param name="size">確保するサイズ</param>
    /// <returns>確保したポインタ</returns>
    private static IntPtr AllocBuffer(int size){
      // Failure throws instead of returning zero, so callers never see a null buffer.
      IntPtr ret = CoTaskMemAlloc((uint)size);
      if(ret == IntPtr.Zero){
        throw new OutOfMemoryException("CoTaskMemAllocでメモリの確保に失敗しました。");
      }
      return ret;
    }

    #region Pidl演算子のオーバロード
    /// <summary>
    /// 二つのpidlを結合して返します。
    /// </summary>
    /// <param name="pidlA">結合されるpidl</param>
    /// <param name="pidlB">結合するpidl</param>
    /// <returns>結合したpidl</returns>
    public static Pidl operator +(Pidl pidlA, Pidl pidlB){
      if(pidlA == null){
        throw new ArgumentNullException("pidlA");
      }
      if(pidlB == null){
        throw new ArgumentNullException("pidlB");
      }

      //pidlの長さを確認（終端のSHITEMID.cb用の2バイトを含む）
      int aLength = pidlA.BufferSize;
      int bLength = pidlB.BufferSize;

      //aの終端とbの終端のNULLを重ねる分を引いて、全体の長さを取る。
      int retLength = aLength + bLength - 2;

      //pidlの結合を行って返す
      IntPtr pidlTmp = AllocBuffer(retLength);
      // A is copied without its terminator, then all of B, including its terminator, is copied at
      // offset aLength - 2. For A = 12 bytes and B = 16 bytes the result is 26 bytes. Both
      // operands stay owned by the caller, and the result is a new buffer to dispose.
      CopyMemory(pidlTmp, 0, pidlA.MyPidl, 0, aLength - 2);
      CopyMemory(pidlTmp, aLength - 2, pidlB.MyPidl, 0, bLength);
      return new Pidl(pidlTmp);
    }

    /// <summary>
    /// == 演算子のオーバーロード
    /// </summary>
    /// <param name="a">pidl</param>
    /// <param name="b">pidl</param>
    /// <returns>等価なら真</returns>
    public static bool operator ==(Pidl a, Pidl b) {
      // This also covers both sides being null.
      if (object.ReferenceEquals(a, b)) {
        return true;
      }

      // The casts to object keep these null tests from calling this operator again.
      if((object)a == null || (object)b == null){
        return false;
      }

      return a.Equals(b);
    }
    
    /// <summary>
    /// != 演算子のオーバーロード
    /// </summary>
    /// <param name="a">pidl</param>
    /// <param name="b">pidl</param>
    /// <returns>等価ならfalse</returns>
    public static bool operator !=(Pidl a, Pidl b){
      return !(a == b);
    }
    #endregion Pidl演算子のオーバロード

    /// <summary>
    /// システムが用意したフォルダのPidlを作成して返却します。
    /// </summary>
    /// <param name="specialFolder">システムが用意したフォルダID</param>
    /// <returns>システムが用意したフォルダのPidl</returns>
    internal static Pidl CreateFromSpecialFolder(Environment.SpecialFolder specialFolder){
      IntPtr pidlTmp;
      // The SpecialFolder value is passed as the shell folder ID. A nonzero HRESULT becomes a
      // COMException carrying it, and on success the returned list is owned by the new Pidl.
      int ret = SHGetSpecialFolderLocation(IntPtr.Zero, (int)specialFolder, out pidlTmp);
      if(ret != 0){
        throw new System.Runtime.InteropServices.COMException("SHGetSpecialFolderLocationに失敗しました。", ret);
      }
      return new Pidl(pidlTmp);
    }

    /// <summary>
    /// パスファイル名からPidlを作成して返却します。
    /// </summary>
    /// <param name="path">パスファイル名</param>
    /// <returns>作成されたPidl</returns>
    internal static Pidl CreateFromFilePath(string path){
      if(path == null){
        throw new ArgumentNullException("path");
      }
      if(path.Length == 0){
        throw new ArgumentException("パスが空です。", "path");
      }

      // The path is parsed relative to the desktop folder, which is disposed afterwards. The
      // returned Pidl belongs to the caller.
      using(ShellFolder desktop = ShellFolder.CreateDesktopShellFolder()){
        return desktop.ParseDisplayName(path);
      }
    }

    /// <summary>
    /// SHGetFileInfoのメイン関数です。
    /// </summary>
    /// <param name="info">参照渡しするinfo</param>
    /// <param name="uFlags">フラグ</param>
    /// <returns>SHGetFileInfoの戻り値</returns>
    internal IntPtr GetFileInfo(ref SHFILEINFO info, SHGFI uFlags){
      // SHGFI_PIDL is always added so the shell reads the first argument as an ID list rather than
      // a path.
      return SHGetFileInfo(MyPidl, 0, out info, (uint)Marshal.SizeOf(info), (uint)uFlags | (uint)SHGFI.SHGFI_PIDL);
    }

    /// <summary>
    /// GetIconの具体的な処理を行います。
    /// </summary>
    /// <param name="large">大きいアイコンなら真</param>
    /// <returns>取得したアイコン</returns>
    private Bitmap GetIcon(bool large){
      SHFILEINFO info = new SHFILEINFO();
      if(GetFileInfo(ref info, SHGFI.SHGFI_ICON | (large ? SHGFI.SHGFI_LARGEICON : SHGFI.SHGFI_SMALLICON)) != IntPtr.Zero
         && info.hIcon != IntPtr.Zero){
        Bitmap ret = null;
        // ToBitmap makes a managed copy, so the icon handle is destroyed afterwards to release it.
        using(Icon sysIcon = Icon.FromHandle(info.hIcon)){
          ret = sysIcon.ToBitmap();
        }
        DestroyIcon(info.hIcon);
        return ret;
      }
      return null;
    }

    /// <summary>
    /// データを取得するためのShellFolderを作成して返却します。呼び出し元でShellFolderを破棄する必要があります。
    /// </summary>
    /// <returns>対応するShellFolder</returns>
    internal ShellFolder CreateShellFolder(){
      // The desktop is returned directly because its list is empty and is not bound as a child.
      if(this.IsDesktop){
        return ShellFolder.CreateDesktopShellFolder();
      }

      using(ShellFolder sf = ShellFolder.CreateDesktopShellFolder()){
        // The desktop folder is disposed once the child folder has been bound from it.
        return sf.BindToObject(MyPidl);
      }
    }

    /// <summary>
    /// 自分自身のクローンを作成して返します。解放は呼び出し元で行う必要があります。
    /// </summary>
    /// <returns>クローン</returns>
    internal Pidl Clone(){
      // BufferSize includes the two terminator bytes, so the clone is a complete list on its own.
      IntPtr pidlTmp = AllocBuffer(this.BufferSize);
      CopyMemory(pidlTmp, 0, MyPidl, 0, this.BufferSize);
      return new Pidl(pidlTmp);
    }

    /// <summary>
    /// Equalsのオーバライド。
    /// </summary>
    /// <param name="obj">比較するオブジェクト</param>
    /// <returns>比較結果</returns>
    public override bool Equals(object obj){
      if(object.ReferenceEquals(this, obj)){
        return true;
      }

      Pidl compareTarget = obj as Pidl;
      if(compareTarget == null){
        return false;
      }

      // Lists of different sizes cannot match. Equal sizes are compared byte for byte, terminator
      // included.
      int aLength = this.BufferSize;
      int bLength = compareTarget.BufferSize;
      if(aLength != bLength){
        return false;
      }

      return CompareMemory(MyPidl, compareTarget.MyPidl, aLength);
    }

    /// <summary>
    /// ハッシュ値を返す。Equalsと同じくバッファの内容から計算する。
    /// </summary>
    /// <returns>ハッシュ値</returns>
    public override int GetHashCode(){
      // A freed instance hashes to 0 instead of throwing.
      if(pidl == IntPtr.Zero){
        return 0;
      }
      int hash = 17;
      int length = this.BufferSize;
      for(int i = 0; i < length; i++){
        // The hash covers the same bytes as Equals, so equal lists hash alike. Unchecked lets the
        // multiplication wrap on overflow.
        hash = unchecked(hash * 31 + Marshal.ReadByte(pidl, i));
      }
      return hash;
    }

    #region IDisposeableの実装
    protected virtual void Dispose(bool disposing){
      // Resetting to zero after freeing makes a second Dispose do nothing.
      if(this.pidl != IntPtr.Zero){
        CoTaskMemFree(pidl);
        pidl = IntPtr.Zero;
      }
    }

    public void Dispose(){
      Dispose(true);
      // The buffer is already freed, so the finalizer has nothing left to do.
      GC.SuppressFinalize(this);
    }
    #endregion IDisposeableの実装
  }
}
