/*
 * A CATServlet subclass whose constructor sets two public long keys to fixed values.
 */
namespace com.quavanex.enovlicensingservices
{
	using com.quavanex.catjsystem;
	
	
	public class ENOVLicensingServlet : CATServlet
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public long keyIn;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public long keyOut;
		
		public ENOVLicensingServlet() : 
				base()
		{
			// Both fields are public, so callers can overwrite these values.
			this.keyIn = 1215478952L;
			this.keyOut = 156510284L;
		}
	}
}
