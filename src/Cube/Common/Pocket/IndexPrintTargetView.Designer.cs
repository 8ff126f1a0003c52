namespace TelbeRo.Cube.Common.Pocket
{
  partial class IndexPrintTargetView
  {
    /// <summary> 
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

   
    public delegate void EndFileEnumeration();

    /// <summary>
    /// ファイル列挙の終了イベント
    /// </summary>
    public event EndFileEnumeration OnEndFileEnumeration;

    /// <summary>
    /// サムネイルの作成終了イベント
    /// </summary>
    public event EndCreateThumbnail OnEndCreateThumbnail;
    public delegate void EndCreateThumbnail(int index);

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を破棄しない場合は false。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))  {
        this.components.Dispose();

        // ファイル列挙終了
        this.enumerator.StopEnumeration();

        this.ThumbWithThread.Dispose();

        if (this.pidl != null) {
          this.pidl.Dispose();
        }

        foreach (IndexPrintTargetViewItem item in this.Items) {
          if (item != null) {
            item.Dispose();
          }
        }
      }

      base.Dispose(disposing);
    }
    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
