using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// A uid in a named source ("XML" for an attribute, null for a file of the object source);
	/// setUID lets one object name several uids in turn.
	/// </summary>
	public class StringBOuid : BOuid
	{
		private String source_name;
		private String bo_uid;

		public StringBOuid(String _source, String _uid)
		{
			source_name = _source;
			bo_uid = _uid;
		}

		public virtual void setUID(String _uid)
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
			return source_name;
		}

		public override String ToString()
		{
			return bo_uid;
		}
	}
}
