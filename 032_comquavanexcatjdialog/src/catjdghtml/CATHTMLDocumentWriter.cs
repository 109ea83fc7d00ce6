using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The text of the page being rendered.
	/// </summary>
	public class CATHTMLDocumentWriter
	{
		private System.Text.StringBuilder _text = new System.Text.StringBuilder();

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

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
