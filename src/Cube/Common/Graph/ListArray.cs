/*
 * A growable list of strings that saves itself as one String chunk per entry, in list order. On
 * load it appends one entry per chunk read, after OnReadReady has emptied it.
 */
using System;
using System.Collections.Generic;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Common.Graph {
    // グラフデータ1個(可変配列)を格納する
    class ListArray : List<string>, IChunkSerializable {
        #region クラス内列挙

        enum ChunkID : ushort {
            String = 1,
        }

        #endregion

        #region IChunkSerializableメンバ

        public void OnWriteChunk(ChunkStream stream) {
            this.ForEach(str => {
                stream.WriteStringChunk((ushort)ChunkID.String, str);
            });
        }

        public void OnReadChunk(BinaryStream stream, ushort id, int length, object param) {
            // The chunk id is not checked; every chunk becomes one string.
            this.Add(stream.ReadString(length));
        }

        public void OnReadReady() {
            this.Clear();
        }

        public void OnReadSuccess() {
        }

        #endregion
    }
}
