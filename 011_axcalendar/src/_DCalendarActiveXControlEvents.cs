/*
 * Dispatch interface that the control calls back on to fire its events. A sink that implements it
 * receives each event by its DispId, and -609 is the standard ready-state-change ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace axcalendar
{
	[ComImport]
	[Guid("09B0A1C1-DC3D-4757-8F26-08A7D56DD953")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DCalendarActiveXControlEvents
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-609)]
		void ReadyStateChange();

		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnChanged();
	}
}
