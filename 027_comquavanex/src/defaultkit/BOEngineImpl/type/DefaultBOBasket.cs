/*
 * Stores basket elements in a Hashtable keyed by the string form of each element's uid, so two uid
 * objects with equal strings name the same element. Reads go through that key, and
 * getXMLDescription writes one BOBasketElement line per stored element.
 */
using System;
using java.util;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace com.quavanex.defaultkit.BOEngineImpl.type
{
	/// <summary>
	/// The basket of an execution context: its elements by uid, in the order they were put; an
	/// element put again under the same uid replaces the earlier one.
	/// </summary>
	public class DefaultBOBasket : BOBasket
	{
		private Hashtable elements;

		public DefaultBOBasket()
		{
			elements = new Hashtable();
		}

		public virtual BOuid[] getListOfUids()
		{
			// The array is sized from the table's count and then filled by walking its values.
			BOuid[] result = new BOuid[elements.size()];
			Enumeration e = elements.elements();
			for (int i = 0; e.hasMoreElements(); i++)
				result[i] = ((BOBasketElement)e.nextElement()).getBOuid();
			return result;
		}

		public virtual void putElement(BOBasketElement _object)
		{
			// Hashtable.put overwrites any element already stored under the same uid string.
			elements.put(_object.getBOuid().getAsString(), _object);
		}

		public virtual void removeElement(BOuid _uid)
		{
			elements.remove(_uid.getAsString());
		}

		public virtual void clearBasket()
		{
			elements.clear();
		}

		public virtual BOBasketElement getElement(BOuid _uid)
		{
			// Returns null when no element has that uid string.
			return (BOBasketElement)elements.get(_uid.getAsString());
		}

		public virtual String getXMLDescription()
		{
			java.lang.StringBuffer xml = new java.lang.StringBuffer("<BOBasket>\n");
			Enumeration e = elements.elements();
			while (e.hasMoreElements())
			{
				BOBasketElement element = (BOBasketElement)e.nextElement();
				// SecurityElement.Escape turns XML special characters in the uid and alias into
				// entities so they stay inside the quoted attributes.
				xml.append("<BOBasketElement uid=\"" + System.Security.SecurityElement.Escape(element.getBOuid().getAsString()) + "\" alias=\"" + System.Security.SecurityElement.Escape(element.getAlias()) + "\"/>\n");
			}
			xml.append("</BOBasket>\n");
			return xml.toString();
		}
	}
}
