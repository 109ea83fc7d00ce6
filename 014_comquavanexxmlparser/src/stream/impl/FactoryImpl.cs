/*
 * Concrete factory that returns a WriterImpl over the given source and options, and wraps an
 * OutputStream in a StreamOutputSource.
 */
using com.quavanex.xmlparser.stream;
using java.util;
using java.io;
using java.lang;

namespace com.quavanex.xmlparser.stream.impl
{

    public class FactoryImpl : Factory
    {
        public FactoryImpl() {}
        
        public override IWriter createWriter(IOutputSource source, Map options)
        {
            // The options map is passed through unchanged, null included.
            return new WriterImpl(source, options);
        }
        
        public override IOutputSource createOutputSource(java.io.OutputStream outputStream)
        {
            return new StreamOutputSource(outputStream);
        }
    }
}
