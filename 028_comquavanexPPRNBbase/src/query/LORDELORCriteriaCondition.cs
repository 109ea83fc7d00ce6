/*
 * A single condition of criteria: three public strings written as the attributes attribute,
 * operator and operand of a Condition element. It has no children: addChild discards whatever it
 * is given and getChildren returns an empty enumeration. LORDELORCriteria.getConditionsOn selects
 * conditions by matching getAttributeName exactly.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBbase.query
{
	/// <summary>
	/// A condition of criteria: an attribute, an operator and an operand (&lt;Condition attribute operator operand/&gt;).
	/// </summary>
	public class LORDELORCriteriaCondition : ICATXml
	{
		public System.String _attributeName;
		public System.String _operator;
		public System.String _operand;

		public static void contributeToXmlApplication(CATXmlElement iElement)
		{
			iElement.addAttribute("attribute", "_attributeName", true);
			iElement.addAttribute("operator", "_operator", true);
			iElement.addAttribute("operand", "_operand", true);
		}

		public LORDELORCriteriaCondition(System.String iAttributeName, System.String iOperator, System.String iOperand)
		{
			_attributeName = iAttributeName;
			_operator = iOperator;
			_operand = iOperand;
		}

		public virtual System.String getAttributeName()
		{
			return _attributeName;
		}

		public virtual System.String getOperator()
		{
			return _operator;
		}

		public virtual System.String getOperand()
		{
			return _operand;
		}

		/// <summary>
		/// Leaves all three fields null.
		/// </summary>
		public LORDELORCriteriaCondition()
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
