/*
 * Holds a page's draw objects in back-to-front order, and draws, disposes, writes and reads them.
 * Writing emits one nested chunk per object, with the object's kind as the chunk id. Reading
 * starts with OnReadReady, which disposes and empties the list. OnReadChunk then builds and
 * appends one object for each chunk whose kind is recognized.
 */
using System;
using System.Collections.Generic;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws;

namespace TelbeRo.Cube.Leaflet.Projects
{
	/// <summary>
	/// ページの描画オブジェクトの一覧。後ろのものほど手前に描かれる。
	/// </summary>
	internal class DrawObjects : List<DrawObject>, IChunkSerializable, IDisposable
	{
		/// <summary>
		/// すべてのオブジェクトを順に描画する。エフェクトのあるオブジェクトは、エフェクトがオブジェクトごと描く。
		/// </summary>
		internal void Draw(DrawArgs args)
		{
			foreach (DrawObject obj in this)
			{
				// An object with an effect is not drawn by itself; the effect receives the object
				// and decides how it is drawn.
				if (obj.Effect != null)
					obj.Effect.Draw(obj, args);
				else
					obj.Draw(args);
			}
		}

		/// <summary>
		/// すべてのオブジェクトを破棄して、一覧を空にする。
		/// </summary>
		public void Dispose()
		{
			foreach (DrawObject obj in this)
				obj.Dispose();
			this.Clear();
		}

		#region IChunkSerializable メンバ

		/// <summary>
		/// オブジェクトごとに、種類 (DrawObjectKind) を id にしたチャンクへ中身を入れ子で書く。
		/// </summary>
		public void OnWriteChunk(ChunkStream stream)
		{
			foreach (DrawObject obj in this)
				stream.WriteSerializableChunk((ushort)obj.Kind, obj);
		}

		public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
		{
			// 知らない種類のチャンクは読み飛ばす。
			DrawObject obj = DrawObject.CreateFromKind((DrawObject.DrawObjectKind)id);
			if (obj != null)
			{
				this.Add(obj);
				ChunkSerializer.ReadChunkStart(stream, length, obj, null);
			}
		}

		public void OnReadReady()
		{
			// 読み込んだオブジェクトを後ろに足さないよう、今あるものは破棄する。
			this.Dispose();
		}

		public void OnReadSuccess()
		{
		}

		#endregion
	}
}
