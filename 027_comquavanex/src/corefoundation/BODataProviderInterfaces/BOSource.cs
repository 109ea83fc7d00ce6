using System;
using com.quavanex.corefoundation.BODataInterfaces;
namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
	
	// ======================================================================
	// corefoundation.BODataProviderInterfaces.BOSource
	// ----------------------------------------------------------------------
	// ----------------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOSource
	{
		
		// return the name of the BOSource declared in the 'process manager'
		System.String getSourceName();
		
		// the step to create a 'BOObject'
		//   uuid   is the 'BoUid' of this new refener  (require 'uniqueness')
		//   name   is the name of the refener
		//   type   is the status of the refener  ( one from BOReference )
		//          (very often a 'BORef' )
		//
		//   father is null for 'root' refeners
		//          or is the 'BOObject' parent
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.BOObject newRef(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, System.String name, System.String type, com.quavanex.BOInterfaces.BODataInterfaces.BOObject father);
		
		// de-reference a 'BOObject'
		//    uuid is the uuid of the object to dereference
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.BOObject deref(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid);
		
		// un-reference a 'BoObject'
		//    uuid is the uuid of the object to unref
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  unref(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid);
	}
}
