/*
 * Holds attribute definitions in a Vector, so an attribute's index is its position in add order.
 * Each by-index getter reads through get.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	/// <summary>
	/// The attributes a type offers, in the order they are added; their values are free (no
	/// authorized or help values, none translated).
	/// </summary>
	public class LORDELORAttributesDefinition : LORDELORAttributesDefinitionIF
	{
		private java.util.Vector _attributes;

		public LORDELORAttributesDefinition(int iCapacity)
		{
			// The capacity is only the starting size; the Vector grows as attributes are added.
			_attributes = new java.util.Vector(iCapacity);
		}

		public virtual void add(LORDELORAttributeDefinition iAttribute)
		{
			_attributes.addElement(iAttribute);
		}

		/// <summary>
		/// elementAt throws for an index outside 0 to count minus one, so every by-index getter
		/// here does as well.
		/// </summary>
		private LORDELORAttributeDefinition get(int iIndex)
		{
			return (LORDELORAttributeDefinition) _attributes.elementAt(iIndex);
		}

		public virtual int getAttributesCount() { return _attributes.size(); }
		public virtual System.String getAttributeInternalName(int numAttribute) { return get(numAttribute).getName().getInternalName(); }
		public virtual PPRNLSStringIF getAttributeName(int numAttribute) { return get(numAttribute).getName(); }
		public virtual int getAttributeType(int numAttribute) { return get(numAttribute).getType(); }
		public virtual PPRNLSStringArrayIF getAttributeOperators(int numAttribute) { return get(numAttribute).getOperators(); }
		public virtual bool isAttributeValueTranslatable(int numAttribute) { return false; }
		public virtual PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute) { return null; }
		public virtual PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute) { return null; }

		public virtual PPRNLSStringIF getAttributeDefaultOperator(int numAttribute)
		{
			PPRNLSStringArrayIF operators = get(numAttribute).getOperators();
			// The default is the first operator, rebuilt from its internal name. For operators
			// "=", "like" it gives "=". No operator list, or an empty one, gives null.
			return (operators != null && operators.getNameCount() > 0) ? new PPRNLSString(operators.getInternalName(0)) : null;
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
