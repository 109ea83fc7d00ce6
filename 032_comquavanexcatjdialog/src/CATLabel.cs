using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A text, or an image, shown as it is.
	/// </summary>
	public class CATLabel : CATDialog
	{
		public CATLabel()
		{
		}

		public CATLabel(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private System.String _image;

		public virtual void setImage(System.String iImage)
		{
			_image = iImage;
		}

		public virtual System.String getImage()
		{
			return _image;
		}
	}
}
