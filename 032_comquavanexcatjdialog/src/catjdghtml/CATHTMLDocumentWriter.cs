using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The text of the page being rendered, the scripts it includes (files of
	/// resources/scripts) and the handlers of its body's events.
	/// </summary>
	public class CATHTMLDocumentWriter
	{
		private System.Text.StringBuilder _text = new System.Text.StringBuilder();
		private java.util.Vector _scripts = new java.util.Vector();
		private java.util.Hashtable _bodyEvents = new java.util.Hashtable();

		public virtual void write(System.String iText)
		{
			_text.Append(iText);
		}

		public virtual void writeln(System.String iText)
		{
			_text.Append(iText).Append('\n');
		}

		public override System.String ToString()
		{
			return _text.ToString();
		}

		/// <summary>
		/// The page includes the script of that name (once).
		/// </summary>
		public virtual void includeScript(System.String iScript)
		{
			if (!_scripts.contains(iScript))
				_scripts.addElement(iScript);
		}

		public virtual java.util.Enumeration getScripts()
		{
			return _scripts.elements();
		}

		/// <summary>
		/// The script runs on that event of the page's body ("onLoad", "onResize"), after those
		/// added before it.
		/// </summary>
		public virtual void addBodyEventHandler(System.String iEvent, System.String iScript)
		{
			System.String key = iEvent.ToLower();
			System.String scripts = (System.String) _bodyEvents.get(key);
			_bodyEvents.put(key, (scripts != null) ? scripts + ";" + iScript : iScript);
		}

		public virtual java.util.Hashtable getBodyEventHandlers()
		{
			return _bodyEvents;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
