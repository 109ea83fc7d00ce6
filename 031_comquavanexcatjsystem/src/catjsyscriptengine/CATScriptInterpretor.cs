using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyscriptengine
{
	/// <summary>
	/// Runs a script on an object, a statement a line: "[variable =] Command arg arg...", an
	/// argument being a word, a "quoted text" (\" and \\ inside) or $variable (a value a statement
	/// gave). A statement calls the object's public method SCRIPT_&lt;Command&gt; of as many
	/// parameters as it has arguments. Blank lines and lines starting with # are skipped.
	/// </summary>
	public class CATScriptInterpretor
	{
		private System.Object _target;
		private java.util.Hashtable _variables = new java.util.Hashtable();

		public CATScriptInterpretor(System.Object iTarget)
		{
			_target = iTarget;
		}

		public virtual System.Object getVariable(System.String iName)
		{
			return _variables.get(iName);
		}

		/// <summary>
		/// Runs every line of the script; a statement that fails stops it with an error naming its
		/// line.
		/// </summary>
		public virtual void run(java.io.InputStream iScript)
		{
			System.IO.StreamReader reader = new System.IO.StreamReader(iScript.ToStream(), System.Text.Encoding.UTF8);
			System.String line;
			int number = 0;
			while ((line = reader.ReadLine()) != null)
			{
				number++;
				try
				{
					execute(line);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable cause = e as java.lang.Throwable;
					throw new CATError(cause, "CATScriptInterpretor", "Line " + number + ": " + (cause != null ? cause.getMessage() : e.Message));
				}
			}
		}

		/// <summary>
		/// Runs one statement; its result (null for none, or a blank line).
		/// </summary>
		public virtual System.Object execute(System.String iLine)
		{
			System.String line = iLine.Trim();
			if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
				return null;
			java.util.Vector words = split(line);
			System.String variable = null;
			if (words.size() > 2 && "=".Equals(words.elementAt(1)))
			{
				variable = (System.String) words.elementAt(0);
				words.removeElementAt(0);
				words.removeElementAt(0);
			}
			System.String command = (System.String) words.elementAt(0);
			System.Object[] args = new System.Object[words.size() - 1];
			for (int i = 0; i < args.Length; i++)
			{
				System.Object word = words.elementAt(i + 1);
				args[i] = (word is Variable) ? _variables.get(((Variable) word)._name) : word;
			}
			System.Reflection.MethodInfo method = null;
			foreach (System.Reflection.MethodInfo m in _target.GetType().GetMethods())
				if (m.Name.Equals("SCRIPT_" + command) && m.GetParameters().Length == args.Length)
					method = m;
			if (method == null)
				throw new CATError("CATScriptInterpretor", "Unknown command " + command + " with " + args.Length + " arguments");
			System.Object result;
			try
			{
				result = method.Invoke(_target, args);
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (variable != null)
				_variables.put(variable, result != null ? result : "");
			return result;
		}

		/// <summary>
		/// The words of a statement: texts, and Variable for each $name.
		/// </summary>
		private static java.util.Vector split(System.String iLine)
		{
			java.util.Vector words = new java.util.Vector();
			int i = 0;
			while (i < iLine.Length)
			{
				if (System.Char.IsWhiteSpace(iLine[i]))
				{
					i++;
					continue;
				}
				System.Text.StringBuilder word = new System.Text.StringBuilder();
				if (iLine[i] == '"')
				{
					for (i++; i < iLine.Length && iLine[i] != '"'; i++)
						word.Append(iLine[i] == '\\' && i + 1 < iLine.Length ? iLine[++i] : iLine[i]);
					i++;
					words.addElement(word.ToString());
					continue;
				}
				for (; i < iLine.Length && !System.Char.IsWhiteSpace(iLine[i]); i++)
					word.Append(iLine[i]);
				System.String text = word.ToString();
				words.addElement(text.StartsWith("$", StringComparison.Ordinal) ? new Variable(text.Substring(1)) : text);
			}
			return words;
		}

		private class Variable
		{
			public System.String _name;

			public Variable(System.String iName)
			{
				_name = iName;
			}
		}
	}
}
