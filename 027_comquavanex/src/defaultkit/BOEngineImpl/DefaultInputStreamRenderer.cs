//Creation date: 07/03/2002
using System;
using System.IO;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/**
	 * Default input stream implementation.
	 * This object is an input stream renderer. It allows to get a file from
	 * a BOObject UID
	 * @version 1.0
	 */
	public class DefaultInputStreamRenderer:BOInputStreamRenderer
	{
	  
	  /**
	   * Build a DefaultInputStreamRenderer
	   * @version 1.0
	   */
	  public DefaultInputStreamRenderer()
	  {
	  }
	  
	  /**
	  * This method returns an input stream from a file.
	  * @return The input stream.
	  * @version 1.0
	  */
	  public virtual java.io.InputStream getInputStream(BOuid uid) 
	  {		
	     // The UID string is used as a resource path, resolved relative to this class.
	     return getFile(uid.getAsString());
	  }

	  /**
	   * Open a stream on a file
	   * @param _file the filename
	   * @exception BOIOException thrown when the file is not found
	   * @return the input stream
	   * @version 1.0
	   */
	  private java.io.InputStream getFile(String _file)
	  {
	     java.io.InputStream  stream= com.ms.vjsharp.lang.ObjectImpl.getClass(this).getResourceAsStream(_file);
	    // A missing resource becomes a BOIOException instead of a null stream.
	    if (stream==null)
	      throw new BOIOException("File not found");
	    return stream;
	  }
     }
}
