/*
 * Wraps a name string as a BOName; getName and ToString both return that string unchanged, null
 * included.
 */
using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	public class DefaultBOName : BOName
	{
		private String bo_name;

		public DefaultBOName(String _name)
		{
			bo_name = _name;
		}

		public virtual String getName()
		{
			return bo_name;
		}

		public override String ToString()
		{
			return bo_name;
		}
	}
}
