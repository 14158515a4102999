/*
 * Handler type for the control's changed event; it takes no arguments.
 */
using System.Runtime.InteropServices;
namespace axcalendar
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public delegate void _DCalendarActiveXControlEvents_OnChangedEventHandler();
}
