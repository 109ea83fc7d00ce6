/*
 * Declares an entry point that takes a support object and arguments and returns an integer code.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjsystem.catjsyodt
{
	[JavaInterface]
	public interface CATIOdt
	{
	   const int RC_OK = 0,     RC_INTERNAL_ERROR=128,     RC_MISSING_ARG=129,     RC_CONNECTION_FAILED=102;

		  System.Int32 runOdt(CATIOdtSupport iSupport, System.String[] args);
	}
}
