/*
 * A BOObject view that exposes a set of attributes with metadata looked up per attribute by BOuid,
 * plus a renderer and an XML description. Callers first take the uids from getListOfAttributes,
 * then pass each one to the attribute getters, and every getter keyed by uid declares BOException.
 * BOObject.getMask returns one of these for a mask name, and getRenderer hands its display form to
 * a BORenderer.
 */
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
	[JavaInterface]
	public interface BOForm : BOObject
	{
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOuid[] getListOfAttributes();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String getAttributeName(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String getAttributeAlias(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String getAttributeDataType(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object[] getAttributeRange(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		int getAttributeMaxIndex(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		int getAttributeRW(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		bool getAttributeMandatory(BOuid uuid);

		/// <summary>
		/// Returns the validity condition as a String. BOAttributeDefinition has no matching
		/// getter, so a form is the only place to read it.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String getValidityCondition(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object[] getAttributeAuthorizedValues(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object[] getAttributeHelpValues(BOuid uuid);
		
		BORenderer getRenderer();
		
		System.String getXMLDescription();
	}
}
