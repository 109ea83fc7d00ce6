using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{
	/**
	 * Converts file uids to CATTranslate objects straight 2Ddoc, no translation
	 * happens.
	 */
	public partial class DeclarativeFileTranslate2DService : ITranslateService {
		/// <summary>
		/// Shares its name and version with the 3D and general declarative services.
		/// </summary>
		private static CATTrace _trace = new CATTrace("convertor");

		public virtual string getName() {
			return "DeclarativeFileTranslateService";
		}

		public virtual int getVersion() {
			return 0;
		}
	}
}
