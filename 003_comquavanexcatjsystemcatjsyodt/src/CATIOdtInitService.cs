/*
 * Declares a one-step initializer that receives a name and a support object.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjsystem.catjsyodt
{
	[JavaInterface]
	public interface CATIOdtInitService
	{
		void  init(System.String iName, CATIOdtSupport iSupport);
	}
}
