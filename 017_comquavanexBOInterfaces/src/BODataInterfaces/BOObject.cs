/*
 * The core business-object contract. Attributes are addressed by BOuid, listed for a user
 * execution context, read directly or by int index, and written through setAttributeValue with a
 * context. Objects also expose named masks as BOForm views, a father uid, and newInstance, which
 * builds another object from a context, uid and name. Only getBOName and getBOuid declare no
 * BOException.
 */
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	[JavaInterface]
	public interface BOObject
	{
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOAttributeDefinition getAttributeDefinition(BOuid uuid);
		
		/// <summary>
		/// Listing attribute uids needs a context, while getAttributeDefinition and
		/// getAttributeValue take only the uid.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOuid[] getAttributesUid(BOUserExeContext ctx);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object getAttributeValue(BOuid uuid);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.Object getAttributeIndexedValue(BOuid uuid, int ind);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  setAttributeValue(BOUserExeContext ctx, BOuid uuid, System.Object val);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOuid getFather(BOUserExeContext ctx);
		
		BOName getBOName();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		System.String[] getAllMaskName(BOUserExeContext ctx);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOForm getMask(BOUserExeContext ctx, System.String maskname);
		
		BOuid getBOuid();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOObject newInstance(BOUserExeContext ctx, BOuid uid, System.String name);
	}
}
