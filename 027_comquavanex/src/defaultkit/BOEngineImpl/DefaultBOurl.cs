//Creation date: 16/10/2001
using System;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/**
	 * Object modeler URL implementation
	 * @version 1.0
	 */
	public sealed partial class DefaultBOurl 
	{
	  //Public attributes
	  public String bo_url=null;

	  public DefaultBOurl(String _url)
	  {
	    bo_url=_url;
	  }

	  /// <summary>
	  /// The string form is the decoded URL, not the raw bo_url value.
	  /// </summary>
	  public override String ToString()
	  {
	    return getDecodeURL();
	  }
	}
}
