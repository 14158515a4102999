/*
 * Sink that the provider advises on the connection point. The control calls its methods, and each
 * one forwards to its delegate when that delegate is set. Each instance carries one handler plus
 * the cookie that unadvises it.
 */
using System.Runtime.InteropServices;
namespace axcalendar
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DCalendarActiveXControlEvents_SinkHelper : _DCalendarActiveXControlEvents
	{
		public _DCalendarActiveXControlEvents_OnChangedEventHandler m_OnChangedDelegate;

		public _DCalendarActiveXControlEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;

		/// <summary>
		/// Written by the provider from Advise and read back for Unadvise.
		/// </summary>
		public int m_dwCookie;

		public void OnChanged()
		{
			// Reading the field into a local first means the null check and the call see the same
			// delegate.
			_DCalendarActiveXControlEvents_OnChangedEventHandler onChangedDelegate = m_OnChangedDelegate;
			if (onChangedDelegate != null)
			{
				onChangedDelegate();
			}
		}

		public void ReadyStateChange()
		{
			_DCalendarActiveXControlEvents_ReadyStateChangeEventHandler readyStateChangeDelegate = m_ReadyStateChangeDelegate;
			if (readyStateChangeDelegate != null)
			{
				readyStateChangeDelegate();
			}
		}

		internal _DCalendarActiveXControlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnChangedDelegate = null;
			m_ReadyStateChangeDelegate = null;
		}
	}
}
