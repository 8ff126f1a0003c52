/*
 * Base for per-object drawing effects: CreateFromKind maps an EffectKind to a ShadowEffect or
 * ReflectionEffect, and subclasses override Kind, Draw, GetUpdateBounds, the chunk serialization
 * hooks and Dispose(bool), whose defaults here do nothing or return empty values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeRo.Common.File;
using TelbeRo.Cube.Leaflet.Draws.Effects;
namespace TelbeRo.Cube.Leaflet.Draws.Effects {
	/// <summary>
	/// 各種エフェクトをあらわす基底クラス
	/// </summary>
	internal class Effect : IChunkSerializable, IDisposable {

		internal Effect() {
			this.Update = true;
		}

		~Effect() {
			this.Dispose(false);
		}

		/// <summary>
		/// Returns null for None or any unlisted kind, so callers must check the result.
		/// </summary>
		internal static Effect CreateFromKind(EffectKind kind) {
			switch (kind) {
			case EffectKind.Shadow: return new ShadowEffect();
			case EffectKind.Reflection: return new ReflectionEffect();
			}
			return null;
		}

		/// <summary>エフェクトが各DrawObjectの設定によらず同じである場合はfalseを返す。それ以外はtrueを返す。</summary>
		internal virtual bool Update { get; set; }

		internal virtual EffectKind Kind { get { return EffectKind.None; } }
		internal virtual void Draw(DrawObject obj, DrawArgs args) { }
		internal virtual RectangleF GetUpdateBounds(DrawObject obj) { return RectangleF.Empty; }

		/// <summary>リソースの破棄</summary>
		protected virtual void Dispose(bool disposing) { }

		/// <summary>
		/// The finalizer calls Dispose(false) and this path calls Dispose(true), so overrides can
		/// touch managed objects only when disposing is true.
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
			this.Dispose(true);
		}

		#region IChunkSerializable メンバ

		protected enum ChunkID : ushort {
			Begin = 1,
			End = 3001,
		}
		
		public virtual void OnWriteChunk(ChunkStream stream) {
		}

		public virtual void OnReadChunk(BinaryStream stream, ushort id, int length, object param) {
		}

		public virtual void OnReadReady() {
		}

		public virtual void OnReadSuccess() {
		}

		#endregion

		internal enum EffectKind : int {
			None = 0,
			Shadow = 1,
			Reflection = 2,
		}
	}
}
