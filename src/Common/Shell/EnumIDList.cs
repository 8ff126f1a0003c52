using System;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Shell
{
	/// <summary>
	/// Wraps an IEnumIDList instance with IDisposable
	/// </summary>
	internal class EnumIDList : IDisposable
	{
		#region internal

		/// <summary>
		/// Initializes a new instance of the EnumIDList class.
		/// </summary>
		internal EnumIDList(IEnumIDList enumIDList)
		{
			if(enumIDList == null) {
				throw new ArgumentNullException("enumIDList");
			}
			this.enumIDList = enumIDList;
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the 
		/// EnumIDList is reclaimed by garbage collection.
		/// </summary>
		~EnumIDList()
		{
			Dispose(false);
		}

		/// <summary>
		/// Gets the IEnumIDList encapsulated by this instance.
		/// </summary>
		internal IEnumIDList MyEnumIDList
		{
			get {
				if(this.enumIDList == null) {
					throw new ObjectDisposedException("enumIDList");
				}
				
				return this.enumIDList;
			}
		}

		/// <summary>
		/// Gets the next item's ID list in the enumeration or null if no more items exists.
		/// </summary>
		internal Pidl Next()
		{
			IntPtr pidlRes;
			uint elementCount = 0;

			// Requests one item per call.
			uint hr = this.MyEnumIDList.Next(1, out pidlRes, out elementCount);

			// Only S_OK (0) yields an item. S_FALSE at the end and any error code both return
			// null, so callers cannot tell them apart.
			if ( hr == 0) {
				return new Pidl(pidlRes);
			}
			else {
				// S_FALSE or an error
				return null;
			}
		}

		#endregion

		#region private

		/// <summary>
		/// Override if needs to perform any cleanup operation.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Releasing and clearing the field makes later Dispose calls do nothing. MyEnumIDList
			// then throws ObjectDisposedException.
			if(this.enumIDList != null) {
				Marshal.ReleaseComObject(this.enumIDList);
				this.enumIDList = null;
			}
		}

		/// <summary>
		/// Releases all resources used by this EnumIDList.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Used IEnumIDList interface.
		private IEnumIDList enumIDList;

		#endregion
	}
}
