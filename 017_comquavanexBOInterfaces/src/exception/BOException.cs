/*
 * The checked exception that many BO interface methods declare. It carries an int error code,
 * which getErrorCode reads back. The code is 0 whenever the constructor used takes no code, and
 * otherwise equals the argument. MemberwiseClone returns a shallow copy.
 */
using java.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.exception
{
	public class BOException : java.lang.Exception
	{
		
		[JavaFlags(4)]
		public int errorcode;
		
		public BOException()
		{
			this.errorcode = 0;
		}
		
		public BOException(System.String mes) : base(mes)
		{
			this.errorcode = 0;
		}
		
		public BOException(int errorcode, System.String mes) : base(mes)
		{
			this.errorcode = 0;
			this.errorcode = errorcode;
		}
		
		public BOException(int errorcode)
		{
			this.errorcode = 0;
			this.errorcode = errorcode;
		}
		
		public virtual int getErrorCode()
		{
			return errorcode;
		}
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
