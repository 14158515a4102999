/*
 * Declares the creatable COM class of the calendar control. Its methods have no managed body: the
 * runtime forwards each call to the COM object by its DispId. ComSourceInterfaces names the
 * dispatch interface whose sinks carry the class's events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace axcalendar
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("0DEB30C2-004D-4AE2-A307-8864CF8D1CA8")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("axcalendar._DCalendarActiveXControlEvents\0\0")]
	public class CalendarActiveXControlClass : _DCalendarActiveXControl, CalendarActiveXControl, _DCalendarActiveXControlEvents_Event
	{
		/// <summary>
		/// All arguments and results cross as 16-bit shorts, so callers must narrow int values
		/// before calling.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void SetSelection(short hour, short day, short selected);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern short GetSelection(short hour, short day);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void SetWindowEnabled(short enabled);

		/// <summary>
		/// -552 is the standard dispatch ID for showing a control's About box.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void AboutBox();
	}
}
