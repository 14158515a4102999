/*
 * Receives one asynchronous management result: Done, whose signature fits an ObjectReady handler,
 * stores the object before setting the volatile flag that pollers check.
 */
using System;
using System.Management;

namespace ProcessManager
{
	public class InvokeMethodHandler
	{
		private volatile bool isComplete = false;
		private volatile ManagementBaseObject returnObject;

		public void Done(Object sender, ObjectReadyEventArgs e)
		{
			returnObject = e.NewObject;
			isComplete = true;
		}

		public bool IsComplete
		{
			get
			{
				return isComplete;
			}
		}

		public ManagementBaseObject ReturnObject
		{
			get
			{
				return returnObject;
			}
		}

	}
}
