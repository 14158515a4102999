using System.Reflection;

namespace Tests
{
	/// <summary>
	/// The non-public fields and methods the tests read and call, as the program's own handlers do.
	/// </summary>
	static class Hidden
	{
		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			try
			{
				return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}
}
