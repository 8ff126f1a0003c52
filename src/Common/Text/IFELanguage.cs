/*
 * Declares a COM interface with three int-returning methods that are called by their vtable
 * position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TelbeRo.Common.Text
{
    [Guid("019F7152-E6DB-11D0-83C3-00C04FDDB82E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    interface IFELanguage
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Open();

        [MethodImpl(MethodImplOptions.InternalCall)]
        int Close();

        /// <summary>
        /// ppResult comes back as a raw pointer, and cwchInput passes the length of pwchInput in
        /// characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetJMorphResult(
            uint dwRequest,
            uint dwCMode,
            int cwchInput,
            [MarshalAs(UnmanagedType.LPWStr)] string pwchInput,
            IntPtr pfCInfo,
            out IntPtr ppResult);
    }
}
