using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// A uid in a named source ("XML" for an attribute, null for a file of the object source);
	/// setUID lets one object name several uids in turn.
	/// </summary>
	public class StringBOuid : DefaultBOuid
	{
		private String source_name;

		public StringBOuid(String _source, String _uid) : base(_uid)
		{
			source_name = _source;
		}

		public virtual void setUID(String _uid)
		{
			bo_uid = _uid;
		}

		public override String getSourceName()
		{
			return source_name;
		}
	}
}
