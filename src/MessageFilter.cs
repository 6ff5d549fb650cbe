/*
 * Declares the managed form of the standard COM IMessageFilter interface and its INTERFACEINFO
 * structure, so managed code can implement the filter that COM consults for incoming, rejected and
 * pending calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TelnoRa
{
    /// <summary>
    /// The GUID is the one COM defines for IMessageFilter, and PreserveSig hands each Int32 back
    /// unchanged instead of turning it into an exception.
    /// </summary>
    [ComImport, ComConversionLoss, InterfaceType( ComInterfaceType.InterfaceIsIUnknown ), Guid( "00000016-0000-0000-C000-000000000046" )]
    public interface IMessageFilter
    {
        [MethodImpl( MethodImplOptions.InternalCall ), PreserveSig]
        Int32 HandleInComingCall( [In] UInt32 dwCallType, [In] IntPtr htaskCaller, [In] UInt32 dwTickCount, [In, MarshalAs( UnmanagedType.LPArray )] INTERFACEINFO[] lpInterfaceInfo );

        [MethodImpl( MethodImplOptions.InternalCall ), PreserveSig]
        Int32 RetryRejectedCall( [In] IntPtr htaskCallee, [In] UInt32 dwTickCount, [In] UInt32 dwRejectType );

        [MethodImpl( MethodImplOptions.InternalCall ), PreserveSig]
        Int32 MessagePending( [In] IntPtr htaskCallee, [In] UInt32 dwTickCount, [In] UInt32 dwPendingType );
    }

    [StructLayout( LayoutKind.Sequential, Pack = 4 )]
    public struct INTERFACEINFO
    {
        [MarshalAs( UnmanagedType.IUnknown )]
        public Object punk;

        public Guid iid;

        public UInt16 wMethod;
    }
}
