/*
 * Handler type for the ready-state-change event; it takes no arguments.
 */
using System.Runtime.InteropServices;
namespace axcalendar
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public delegate void _DCalendarActiveXControlEvents_ReadyStateChangeEventHandler();
}
