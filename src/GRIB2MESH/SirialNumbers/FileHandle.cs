/*
 * Wraps a raw Win32 handle so it is closed once, by Dispose or by the finalizer, flushing file
 * buffers first when the handle is flagged as a file. After closing, the handle is zeroed so later
 * calls find it invalid and do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace SirialNumbers
{
	internal class FileHandle : IDisposable
	{
		#region Import.

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr hObject);
		[DllImport("kernel32.dll", EntryPoint = "FlushFileBuffers", SetLastError = true)]
		private static extern bool FlushFileBuffers(IntPtr hFile);

		#endregion

		private IntPtr handle;
		private bool isfile;

		private FileHandle()
			: this(IntPtr.Zero, false)
		{
		}
		/// <summary>
		/// Treats the handle as a non-file, so Dispose closes it without flushing.
		/// </summary>
		public FileHandle(IntPtr FileHandle)
			: this(FileHandle, false)
		{
		}
		public FileHandle(IntPtr FileHandle, bool IsFile)
		{
			this.handle = FileHandle;
			this.isfile = IsFile;
		}

		#region ŠÖ”

		public void Dispose()
		{
			this.Dispose(true);
		}
		protected virtual void Dispose(bool Disposing)
		{
			if (IsValid) {
				if (this.isfile)
					FlushFileBuffers(handle);
				CloseHandle(this.handle);
				// Zeroing stops a second Dispose or the finalizer from closing the handle again.
				this.handle = IntPtr.Zero;
			}
			// Only the public Dispose passes true, so an explicit dispose cancels the finalizer
			// run.
			if (Disposing)
				GC.SuppressFinalize(this);
		}
		~FileHandle()
		{
			this.Dispose(false);
		}

		#endregion

		#region ƒvƒƒpƒeƒB

		public bool IsValid
		{
			// Both zero and negative values, such as -1, count as invalid.
			get { return !this.handle.Equals(IntPtr.Zero) && ((Int32)this.handle) > 0; }
		}
		public IntPtr Handle
		{
			get { return this.handle; }
		}

		#endregion
	}
}
