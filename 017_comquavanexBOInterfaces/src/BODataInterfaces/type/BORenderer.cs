/*
 * Supplies a form's representation as a string, as an XSL renderer, or as an object built for a
 * given type and frame. The int constants run from 1 to 3, with -1 for undefined.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	
	[JavaInterface]
	public interface BORenderer
	{
		public const int HTML_DESCRIPTION = 1;
		public const int XSL_DESCRIPTION = 2;
		public const int JDLG_DESCRIPTION = 3;
		public const int UNDEFINED_DESCRIPTION = - 1;
		
		int getType();
		
		System.String getRepresentation();
		
		System.String getXSLRenderer();
		
		bool isRepTypeSupported(System.String type);
		
		System.Object getRepresentation(System.String type, System.Object frame);
	}
}
