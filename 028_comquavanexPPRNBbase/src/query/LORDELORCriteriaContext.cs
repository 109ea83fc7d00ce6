/*
 * A single context of criteria: one public root id written as the rootId attribute of a Context
 * element. Like the other leaf elements, it ignores added children and has none to enumerate.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBbase.query
{
	/// <summary>
	/// A context of criteria: the object under which the query searches (&lt;Context rootId/&gt;).
	/// </summary>
	public class LORDELORCriteriaContext : ICATXml
	{
		public System.String _rootId;

		public static void contributeToXmlApplication(CATXmlElement iElement)
		{
			iElement.addAttribute("rootId", "_rootId", true);
		}

		public LORDELORCriteriaContext(System.String iRootId)
		{
			_rootId = iRootId;
		}

		public virtual System.String getRootId()
		{
			return _rootId;
		}

		/// <summary>
		/// Leaves _rootId null.
		/// </summary>
		public LORDELORCriteriaContext()
		{
		}

		public virtual void addChild(ICATXml iChild)
		{
		}

		public virtual java.util.Enumeration getChildren()
		{
			return new java.util.Vector().elements();
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
