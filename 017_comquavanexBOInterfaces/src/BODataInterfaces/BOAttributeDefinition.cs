/*
 * Describes one business-object attribute through getters for its type, constraints and allowed
 * values, with value sets returned as untyped Object arrays. BOObject.getAttributeDefinition hands
 * one out for a given uid. The seven attribute getters declare BOException; getBOName and getBOuid
 * do not, so only those two can be called without handling it.
 */
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	[JavaInterface]
	public interface BOAttributeDefinition
	{
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String getDataType();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String getAlias();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object[] getRange();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		int getRWStatus();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		bool getMandatoryStatus();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object[] getHelpValues();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object[] getAuthorizedValues();
		
		BOName getBOName();
		
		BOuid getBOuid();
	}
}
