using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A line of text to edit; a changed text sends the Modify notification.
	/// </summary>
	public class CATTextField : CATDialog
	{
		public CATTextField()
		{
		}

		public CATTextField(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private System.String _text = "";
		private int _maxLength;
		private bool _password;
		private System.String _expectedFormat;

		public virtual System.String getText()
		{
			return _text;
		}

		public virtual void setText(System.String iText)
		{
			_text = (iText != null) ? iText : "";
		}

		public virtual void setMaxLength(int iMaxLength)
		{
			_maxLength = iMaxLength;
		}

		public virtual int getMaxLength()
		{
			return _maxLength;
		}

		/// <summary>
		/// A password field masks its text.
		/// </summary>
		public virtual void setPassword(bool iPassword)
		{
			_password = iPassword;
		}

		public virtual bool isPassword()
		{
			return _password;
		}

		/// <summary>
		/// The form a text must have (a regular expression); a text posted in another form is not taken.
		/// </summary>
		public virtual void setExpectedFormat(System.String iFormat)
		{
			_expectedFormat = iFormat;
		}

		internal override void setPostedValue(System.String iValue, CATNotificationList oNotifications)
		{
			if (_maxLength > 0 && iValue.Length > _maxLength)
				iValue = iValue.Substring(0, _maxLength);
			if (iValue.Equals(_text) || (_expectedFormat != null && !System.Text.RegularExpressions.Regex.IsMatch(iValue, _expectedFormat)))
				return;
			_text = iValue;
			oNotifications.add(this, new CATNotification("Modify"));
		}
	}
}
