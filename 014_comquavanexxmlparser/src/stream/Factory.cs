/*
 * Declares an abstract factory that builds writers and output sources, plus string constants
 * naming a factory class and option keys. An IOutputSource made by createOutputSource has the
 * parameter type that createWriter takes.
 */
using System;
using java.util;
using java.io;

namespace com.quavanex.xmlparser.stream
{
	
	public abstract class Factory
	{
		//##################################################################
		// FACTORY IMPL
		
		public const String IMPL_DS = "com.quavanex.xmlparser.stream.impl.FactoryImpl";
		
		public const String IMPL_MS = "";
		
		public const String IMPL_STAX = "";
		
		//##################################################################
		// OUTPUT OPTIONS
		
		public const String OPT_CATINDENTATION = "CATIndentation";
		
		/// <summary>
		/// Option keys are plain strings used as keys in the Map handed to createWriter.
		/// </summary>
		public const String OPT_ENCODING = "CATEncoding";
		
		public const String OPT_SORTATTRIBUTES = "CATSortAttributes";
		
		public const String OPT_INDENTATIONCHAR = "CATIndentationCharacter";
		
		public const String OPT_LINESEPARATOR = "CATLineSeparator";
		
		//##################################################################
		/**
		* Create an instance of Writer.
		*/
		public abstract IWriter createWriter(IOutputSource source, Map options);
		
		/**
		* Create an instance of IOutputSource from an OutputStream
		*/
		public abstract IOutputSource createOutputSource(java.io.OutputStream outputStream);
	}
}
