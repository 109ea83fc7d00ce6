/*
 * Adapts a java.io.OutputStream to IOutputSource by forwarding each write's bytes, offset and
 * length unchanged.
 */
namespace com.quavanex.xmlparser.stream.impl
{
	public class StreamOutputSource : IOutputSource
	{
		private java.io.OutputStream _stream;
		
		public StreamOutputSource(java.io.OutputStream stream)
		{
			_stream = stream;
		}
		
		public virtual void  write(sbyte[] array, int offset, int length)
		{
			_stream.write(array, offset, length);
		}
	}
}
