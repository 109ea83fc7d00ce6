/*
 * Declares a sink that takes a slice of an sbyte array and may throw IOException.
 */
using com.ms.vjsharp.cor;  

namespace com.quavanex.xmlparser.stream
{
	[JavaInterface()]
	public interface IOutputSource
	{
		[JavaThrownExceptions("1;java/io/IOException;")]
		void  write(sbyte[] array, int offset, int length);
	}
}
