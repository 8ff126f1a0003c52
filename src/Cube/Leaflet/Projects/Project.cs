/*
 * Holds a leaflet document as a list of pages and notifies listeners of edits through a single
 * event. It also keeps a current page, selection, template-navigation step and default text
 * direction. It saves and loads itself as tagged chunks, and it can turn a template-navigation
 * project into a freely editable one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using TelbeRo.Cube.Leaflet.Draws;
using TelbeRo.Common;
using TelbeRo.Common.File;

namespace TelbeRo.Cube.Leaflet.Projects {
	//プロジェクト
	class Project : IDisposable, IChunkSerializable {
		//------------------------------------------
		internal delegate void DataChangedEventHandler(DataChangedEventArgs e);
		
		//------------------------------------------
		static internal string FileExt{get{return ".qlf";}}
		static internal string FilePrefix { get { return "TelbeRoucationalSoftware_Leaflet000"; } }
		static internal string FileFilter { get { return "リーフレットファイル(*" + FileExt + ")|*" + FileExt; } }

		//------------------------------------------
		Pages pages = new Pages();
		DataChangedEventHandler dataChanged;

		//------------------------------------------
		internal Project() {
			this.TemplateNaviStep = TemplateNaviStep.None;
		}

		/// <summary>
		/// CurPage reads index 0 here, so the Pages collection must already contain a page after
		/// construction.
		/// </summary>
		internal Project(System.Drawing.SizeF pageSize, FoldMode foldMode) : this() {
			this.CurPage.Size = pageSize;
			this.CurPage.Fold = foldMode;
		}

		/// <summary>
		/// Dispose(false) releases nothing, so the finalizer only exists to route through the
		/// shared dispose path.
		/// </summary>
		~Project() {
			this.Dispose(false);
		}

		//------------------------------------------
		internal Pages Pages { get { return this.pages; } }

		/// <summary>
		/// curPageIndex starts at 0 and nothing in this class changes it.
		/// </summary>
		internal Page CurPage { get { return this.pages[this.curPageIndex]; } }
		internal int CurPageIndex { get { return this.curPageIndex; } }

		int curPageIndex = 0;

		internal TelbeRo.Cube.Leaflet.Draws.ISelection Selection { get; set; }

		internal TemplateNaviStep TemplateNaviStep { get; set; }
		internal bool IsTemplateNavi { get { return this.TemplateNaviStep != TemplateNaviStep.None; } }
		internal bool DefaultVerticalWriting { get; set; }

		/// <summary>
		/// Explicit add and remove combine handlers into the one dataChanged delegate, which
		/// InvokeDataChanged calls.
		/// </summary>
		internal event DataChangedEventHandler DataChanged { add { this.dataChanged = (DataChangedEventHandler)System.Delegate.Combine(this.dataChanged, (System.Delegate)value); } remove { this.dataChanged = (DataChangedEventHandler)System.Delegate.Remove(this.dataChanged, (System.Delegate)value); } }

		internal void InvokeDataChanged(DataChangedEventArgs e) {
			// The delegate is null while no handler is subscribed.
			if(this.dataChanged != null)
				this.dataChanged(e);
		}

		//----------------------------

		internal void ConvertNaviToFull(){
			// Every object on every page is unlocked. Each image template that has a bound object
			// is replaced in the same list slot by that object, so its drawing order is kept.
			this.TemplateNaviStep = TemplateNaviStep.None;
			foreach(Page page in this.Pages) {
				// An index loop is used because the list entry is reassigned during iteration.
				for(int j = 0; j < page.DrawObjects.Count; j++) {
					TelbeRo.Cube.Leaflet.Draws.DrawObject left = page.DrawObjects[j];
					left.Lock = false;//解除する
					TelbeRo.Cube.Leaflet.Draws.ImageTemplateObject right = left as TelbeRo.Cube.Leaflet.Draws.ImageTemplateObject;
					if(right != null && right.BindedObject != null) {//リンクされていれば
						TelbeRo.Cube.Leaflet.Draws.RectangularObject bindedObject = right.BindedObject;
						// The link is cleared before the template is disposed.
						right.BindedObject = null;
						// The new rectangle comes from the bound object's own size placed within
						// the template's rectangle.
						bindedObject.Rectangle = Utility.GetMaxRect(right.Rectangle, bindedObject.Rectangle.Size, true);//中央
						right.Dispose();
						page.DrawObjects[j] = bindedObject;//リストを更新
					}
				}
			}
		}

		//------------------------------------------
		protected virtual void Dispose(bool disposing) {
			if(disposing) {
				Utility.ReleaseObj<Pages>(ref this.pages);
			}
		}
		
		/// <summary>
		/// Finalization is suppressed first, since Dispose(true) releases the pages itself.
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		#region IChunkSerializable メンバー

		enum ChunkID : ushort {
			Page = 100,
			TemplateNaviStep = 101,
			DefaultVerticalWriting = 102
		}

		/// <summary>
		/// Each page is written as its own Page chunk, followed by the navigation step stored as a
		/// short and the vertical-writing flag.
		/// </summary>
		public void OnWriteChunk(ChunkStream stream) {
			pages.ForEach(page => { stream.WriteSerializableChunk((ushort)ChunkID.Page, page); });
			stream.WriteShortChunk((ushort)ChunkID.TemplateNaviStep, (short)this.TemplateNaviStep);
			stream.WriteBoolChunk((ushort)ChunkID.DefaultVerticalWriting, DefaultVerticalWriting);
		}

		/// <summary>
		/// Unrecognised chunk ids fall through the switch and are ignored.
		/// </summary>
		public void OnReadChunk(BinaryStream stream, ushort id, int length, object param) {
			switch((ChunkID)id) {
				case ChunkID.Page:
					{
						Page page = new Page();
						// Every Page chunk appends a new page, so pages come back in file order.
						pages.Add(page);
						ChunkSerializer.ReadChunkStart(stream, length, page, null);
					}
					break;
				case ChunkID.TemplateNaviStep: {
					this.TemplateNaviStep = (TemplateNaviStep)stream.ReadShort();
				}
				break;
				case ChunkID.DefaultVerticalWriting: {

					DefaultVerticalWriting = stream.ReadBool();
				}
				break;
			}
		}

		public void OnReadReady() {
			// Existing pages are disposed before reading, so loaded pages replace them rather than
			// adding to them.
			pages.DisposeAllElements();
		}

		public void OnReadSuccess() {

		}

		#endregion
	}

	//データ変更イベント用
	class DataChangedEventArgs {
		/// <summary>
		/// Flag is fixed at construction, while UpdateRectangle can be set afterwards.
		/// </summary>
		internal DataChangedEventArgs(DataChangedFlag flag) { this.Flag = flag; }
		internal DataChangedFlag Flag { get; private set; }
		internal System.Drawing.RectangleF UpdateRectangle { get; set; }
	}
}
