/*
 * Connects managed event handlers to the control's COM connection point. The connection point is
 * looked up on the first add. Each add creates its own sink, advises it, and keeps it in one list
 * that both events share. Removing a handler unadvises its sink. When the last sink of either kind
 * is gone, the point is released, so the next add looks it up again. Every add and remove locks on
 * the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
namespace axcalendar
{
	internal sealed class _DCalendarActiveXControlEvents_EventProvider : _DCalendarActiveXControlEvents_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor, which throws if the object passed in does not implement this
		/// interface.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs under the lock only when no connection point is held. It finds the point for the
		/// GUID built from the byte array and starts an empty sink list.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[] { 193, 161, 176, 9, 61, 220, 87, 71, 143, 38, 8, 167, 213, 109, 217, 83 });
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnChanged(_DCalendarActiveXControlEvents_OnChangedEventHandler pDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// One sink per handler, so adding the same delegate twice gives two sinks and two
				// cookies.
				_DCalendarActiveXControlEvents_SinkHelper sinkHelper = new _DCalendarActiveXControlEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out var pdwCookie);
				// The cookie is kept so that remove can unadvise exactly this sink.
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnChangedDelegate = pDelegate;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnChanged(_DCalendarActiveXControlEvents_OnChangedEventHandler pDelegate)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means nothing was added, or the last sink was removed, so the loop
				// does not run.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_DCalendarActiveXControlEvents_SinkHelper sinkHelper = (_DCalendarActiveXControlEvents_SinkHelper)m_aEventSinkHelpers[i];
					// Only the first sink whose delegate equals the argument is removed. Sinks
					// that hold the other event's delegate have null here and are skipped.
					if (sinkHelper.m_OnChangedDelegate != null && sinkHelper.m_OnChangedDelegate.Equals(pDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// count was read before RemoveAt, so a value of 1 means the shared list is
						// now empty. The point is released and set to null, so a later add calls
						// Init again.
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same steps as add_OnChanged, but this fills the ready-state delegate of a new sink in
		/// the shared list.
		/// </summary>
		public void add_ReadyStateChange(_DCalendarActiveXControlEvents_ReadyStateChangeEventHandler pDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DCalendarActiveXControlEvents_SinkHelper sinkHelper = new _DCalendarActiveXControlEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out var pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_ReadyStateChangeDelegate = pDelegate;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_ReadyStateChange(_DCalendarActiveXControlEvents_ReadyStateChangeEventHandler pDelegate)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_DCalendarActiveXControlEvents_SinkHelper sinkHelper = (_DCalendarActiveXControlEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_ReadyStateChangeDelegate != null && sinkHelper.m_ReadyStateChangeDelegate.Equals(pDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only stores the container; no connection is made until the first handler is added.
		/// </summary>
		public _DCalendarActiveXControlEvents_EventProvider(object pContainer)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
