/*
 * Checked exception for input and output failures on a data stream, with an optional message and
 * an optional numeric error code.
 */
using System;
namespace com.quavanex.corefoundation.BODataInterfaces
{
	
	//--------------------------------------------------------------
	//I/O Exception on Datastube
	//--------------------------------------------------------------
	public class BOIOException:java.lang.Exception
	{
		/// <summary>
		/// Stays 0 unless one of the constructors taking a code is used, so 0 also covers the case
		/// where no code was given.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public int errorcode;
		
		public BOIOException()
		{
			errorcode = 0;
		}
		
		public BOIOException(System.String mes):base(mes)
		{
			errorcode = 0;
		}
		
		public BOIOException(int errorcode, System.String mes):base(mes)
		{
			this.errorcode = 0;
			this.errorcode = errorcode;
		}
		
		public BOIOException(int errorcode)
		{
			this.errorcode = 0;
			this.errorcode = errorcode;
		}
		
		public int getErrorCode()
		{
			return errorcode;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
