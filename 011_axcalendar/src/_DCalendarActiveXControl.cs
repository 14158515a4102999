/*
 * Dispatch-only interface that lists the control's callable methods. Calls go through IDispatch
 * and are matched by DispId, so the DispId numbers must agree with the control; the order of the
 * methods does not matter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace axcalendar
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("FCE0D8D3-DF0B-48E4-ABE5-F08F3240F757")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _DCalendarActiveXControl
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void SetSelection(short hour, short day, short selected);

		/// <summary>
		/// Returns the stored value for the given hour and day as a short.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		short GetSelection(short hour, short day);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void SetWindowEnabled(short enabled);

		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AboutBox();
	}
}
