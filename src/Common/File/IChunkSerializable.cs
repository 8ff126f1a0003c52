namespace TelbeRo.Common.File
{
    /// <summary>
    /// チャンク形式で読み書きできるオブジェクトです。
    /// </summary>
    internal interface IChunkSerializable
    {
        /// <summary>
        /// 自身の内容をチャンクとして書き出します。
        /// </summary>
        void OnWriteChunk(ChunkStream stream);

        /// <summary>
        /// チャンクをひとつ読み込みます。知らない id は読まずに戻ります。
        /// </summary>
        void OnReadChunk(BinaryStream stream, ushort id, int length, object param);

        /// <summary>
        /// チャンクの読み込みを始める前に呼ばれます。
        /// </summary>
        void OnReadReady();

        /// <summary>
        /// すべてのチャンクを読み終えたときに呼ばれます。
        /// </summary>
        void OnReadSuccess();
    }
}
