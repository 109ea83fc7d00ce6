using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// A method of a BPModeler description of grammar 1.1: its description is the BOMethod
	/// element of the document, laid out as the one of a DefaultBOMethod.
	/// </summary>
	public class DefaultBOMethodV11 : DefaultBOMethod
	{
		public DefaultBOMethodV11(BOuid b_uid, String b_name)
			: base(b_uid, b_name)
		{
		}
	}
}
