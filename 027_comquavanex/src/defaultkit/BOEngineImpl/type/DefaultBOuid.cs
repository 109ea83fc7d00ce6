using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// A uid given as a string, or made unique when none is given.
	/// </summary>
	public class DefaultBOuid : BOuid
	{
		protected String bo_uid;

		public DefaultBOuid()
		{
			bo_uid = "R_" + Guid.NewGuid().ToString("N");
		}

		public DefaultBOuid(String _uid)
		{
			bo_uid = _uid;
		}

		public virtual String getAsString()
		{
			return bo_uid;
		}

		public virtual sbyte[] getObjectUid()
		{
			return (sbyte[])(Array)System.Text.Encoding.UTF8.GetBytes(bo_uid);
		}

		public virtual String getSourceName()
		{
			return null;
		}

		public override String ToString()
		{
			return bo_uid;
		}
	}
}
