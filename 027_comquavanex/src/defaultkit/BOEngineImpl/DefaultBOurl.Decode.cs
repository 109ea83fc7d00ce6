using System;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	public sealed partial class DefaultBOurl
	{
	  /// <summary>
	  /// The URL with its %XX escapes and '+' decoded (UTF-8); null for no URL.
	  /// </summary>
	  public String getDecodeURL()
	  {
	    if (bo_url==null)
	      return null;
	    return java.net.URLDecoder.decode(bo_url,"UTF-8");
	  }
	}
}
