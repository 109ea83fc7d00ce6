/*
 * One sort key of criteria: an attribute name and a direction, written as the attribute and
 * ascending attributes of a Sort element. It takes no children.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBbase.query
{
	/// <summary>
	/// A sort of the result of criteria: an attribute, ascending or not (&lt;Sort attribute ascending/&gt;).
	/// </summary>
	public class LORDELORCriteriaSort : ICATXml
	{
		public System.String _attributeName;
		/// <summary>
		/// The parameterless constructor keeps this true, so a sort whose direction is never set
		/// sorts ascending.
		/// </summary>
		public bool _ascending = true;

		public static void contributeToXmlApplication(CATXmlElement iElement)
		{
			iElement.addAttribute("attribute", "_attributeName", true);
			iElement.addAttribute("ascending", "_ascending", true);
		}

		public LORDELORCriteriaSort(System.String iAttributeName, bool iAscending)
		{
			_attributeName = iAttributeName;
			_ascending = iAscending;
		}

		public virtual System.String getAttributeName()
		{
			return _attributeName;
		}

		public virtual bool getAscending()
		{
			return _ascending;
		}

		public LORDELORCriteriaSort()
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
