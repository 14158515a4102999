using System;
using System.Reflection;

namespace Tests
{
	/// <summary>
	/// The non-public fields and methods the tests read and call, as the program's own handlers do.
	/// </summary>
	static class Hidden
	{
		const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		/// <summary>The field of the object's class or of a class it derives from; null if none has it.</summary>
		static FieldInfo Find(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null)
					return f;
			}
			return null;
		}

		public static bool HasField(object o, string name)
		{
			return Find(o, name) != null;
		}

		public static object Field(object o, string name)
		{
			FieldInfo f = Find(o, name);
			if (f == null)
				throw new MissingFieldException(name);
			return f.GetValue(o);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)Field(o, name);
		}

		public static void SetField(object o, string name, object value)
		{
			FieldInfo f = Find(o, name);
			if (f == null)
				throw new MissingFieldException(name);
			f.SetValue(o, value);
		}

		public static object Call(object o, string name, params object[] args)
		{
			return Invoke(o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance), o, args);
		}

		public static object CallStatic(Type type, string name, params object[] args)
		{
			return Invoke(type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static), null, args);
		}

		static object Invoke(MethodInfo method, object o, object[] args)
		{
			try
			{
				return method.Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}
}
