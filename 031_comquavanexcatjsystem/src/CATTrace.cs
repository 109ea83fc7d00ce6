using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A named trace, written to the error stream only while it is activated. Every trace is
	/// registered under its name (getTraces, getTrace). A trace starts activated when the
	/// environment value CATTrace lists its name (names separated by ',', ';' or blanks, "*" for
	/// all), or, for a trace made with a Level, when the environment value CATTraceLevel is at least
	/// that level; activate switches it at run time, for every trace of that name.
	/// </summary>
	public class CATTrace
	{
		public const System.String TRACE_VARIABLE = "CATTrace";
		public const System.String LEVEL_VARIABLE = "CATTraceLevel";

		/// <summary>
		/// Detail level of a trace: the higher, the more detailed.
		/// </summary>
		public enum Level
		{
			_1 = 1, _2 = 2, _3 = 3, _4 = 4, _5 = 5, _6 = 6, _7 = 7, _8 = 8, _9 = 9
		}

		private static java.util.Hashtable _traces = new java.util.Hashtable();

		private System.String _name;
		private bool[] _switch;

		public CATTrace(System.String iName) : this(iName, 0)
		{
		}

		/// <summary>
		/// A trace of a component, named "component.name".
		/// </summary>
		public CATTrace(System.String iComponent, System.String iName) : this(iComponent + "." + iName, 0)
		{
		}

		private CATTrace(System.String iName, int iLevel)
		{
			_name = iName;
			lock (_traces)
			{
				// Traces of one name share one switch: the first one made is the one registered.
				CATTrace first = (CATTrace) _traces.get(iName);
				if (first != null)
				{
					_switch = first._switch;
					if (isActivatedByEnvironment(iName, iLevel))
						_switch[0] = true;
				}
				else
				{
					_switch = new bool[] { isActivatedByEnvironment(iName, iLevel) };
					_traces.put(iName, this);
				}
			}
		}

		public static CATTrace getNewTrace(CATTrace.Level iLevel, System.String iName)
		{
			return new CATTrace(iName, (int) iLevel);
		}

		/// <summary>
		/// The trace registered under this name, made (not activated) when there is none yet.
		/// </summary>
		public static CATTrace getTrace(System.String iName)
		{
			lock (_traces)
			{
				CATTrace trace = (CATTrace) _traces.get(iName);
				return (trace != null) ? trace : new CATTrace(iName);
			}
		}

		public static System.String[] getTraces()
		{
			lock (_traces)
			{
				System.String[] names = new System.String[_traces.size()];
				java.util.Enumeration e = _traces.keys();
				for (int i = 0; e.hasMoreElements(); i++)
					names[i] = (System.String) e.nextElement();
				return names;
			}
		}

		private static bool isActivatedByEnvironment(System.String iName, int iLevel)
		{
			CATEnvironment env = CATSession.getCurrentSession().getEnv();
			System.String list = env.getValue(TRACE_VARIABLE, "");
			java.util.StringTokenizer st = new java.util.StringTokenizer(list, ",; \t");
			while (st.hasMoreTokens())
			{
				System.String token = st.nextToken();
				if (token.Equals("*") || token.Equals(iName))
					return true;
			}
			if (iLevel > 0)
			{
				try
				{
					return java.lang.Integer.parseInt(env.getValue(LEVEL_VARIABLE, "0").Trim()) >= iLevel;
				}
				catch (java.lang.NumberFormatException e)
				{
					return false;
				}
			}
			return false;
		}

		public virtual bool isActivated()
		{
			return _switch[0];
		}

		public virtual void activate(bool iActivated)
		{
			_switch[0] = iActivated;
		}

		public virtual void println(System.String iMessage)
		{
			if (_switch[0])
				java.lang.System.err.println("[" + _name + "] " + iMessage);
		}

		public virtual void printStackTrace(System.Exception iException)
		{
			if (!_switch[0] || iException == null)
				return;
			java.io.StringWriter sw = new java.io.StringWriter();
			java.lang.Throwable t = iException as java.lang.Throwable;
			if (t != null)
				t.printStackTrace(new java.io.PrintWriter(sw));
			else
				sw.write(iException.ToString());
			println(sw.ToString().TrimEnd());
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
