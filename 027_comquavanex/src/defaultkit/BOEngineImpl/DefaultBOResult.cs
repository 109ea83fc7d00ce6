//Creation date: 28/02/2002
using System;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces;

namespace com.quavanex.defaultkit.BOEngineImpl
{
    /**
     * BOResult default implementation.
     * This object is the interface to send bakc all results (output data, status, and error message).
     * @version 1.0
     */
    public class DefaultBOResult:BOResult
    {
	  private int r_status;
	  private int r_error;
	  private String[] r_message;
	  private BOObject r_output;
	  private BOuid _origin;
	  private BOuid _source;

	  /**
	   * Build a result with a BOObject containing the output data
	   * @param _output the result object
	   * @version 1.0
	   */
	  public DefaultBOResult(BOObject _output)
	  {
	    // Success is encoded as status 1 with error 1 and the single message "OK".
	    r_status=1;
	    r_error=1;
	    r_message=new String[1];
	    r_message[0]="OK";
	    r_output=_output;
	  }

	  /**
	   * Build a result with a error number and a string
	   * @param _error the error number
	   * @param _message the error message (could be null)
	   * @version 1.0
	   */
	  public DefaultBOResult(int _error,String[] _message)
	  {
	    // Any error number other than 1 marks the result as failed with status -11. Only error 1
	    // counts as success.
	    if (_error!=1)
	      r_status=-11;
	    else
	      r_status=1;
	    r_error=_error;
	    // The message array is stored as given and may be null. getXMLDescription then emits no
	    // Message elements.
	    r_message=_message;
	  }

	  /**
	   * Build a result with a status number, a error number, a error string
	   * @param _status the status number (OK or Error)
	   * @param _error the error number
	   * @param _message the error message (could be null)
	   * @version 1.0
	   */
	  public DefaultBOResult(int _status,int _error,String _message)
	  {
	    // Status and error are stored independently here, so a caller can pass a combination the
	    // other constructors never produce.
	    r_status=_status;
	    r_error=_error;
	    r_message=new String[1];
	    r_message[0]=_message;
	  }

  	  /**
	   * Return the originator UID
	   * @return the originator UID
	   * @version 1.0
	   */
	  public virtual BOuid getOrigin()
	  {
	    return _origin;
	  }

	  /**
	   * Set the originator UID
	   * @param _boProcess the new BO Process
	   * @version 1.0
	   */
	  public virtual void setOrigin(BOuid _boProcess)
	  {
	    _origin=_boProcess;
	  }

	  /**
	   * Return the source UID
	   * @return the source UID
	   * @version 1.0
	   */
	  public virtual BOuid getSource()
	  {
	    return _source;
	  }

	  /**
	   * Set the source UID
	   * @param _boObject the new BO Object
	   * @version 1.0
	   */
	  public virtual void setSource(BOuid _boObject)
	  {
	    _source=_boObject;
	  }

	  /**
	   * Set the output object
	   * @param _boObject the new BO Object
	   * @version 1.0
	   */
	  public virtual void setOutputObject(BOObject _boObject)
	  {
	    r_output=_boObject;
	  }

	  /**
	   * Get a BOObject containing the outputs
	   * @return the BOObject
	   * @version 1.0
	   */
	  public virtual BOObject getOutputs()
	  {
	    return r_output;
	  }

	  /**
	   * Get the status code
	   * @return the status code
	   * @version 1.0
	   */
	  public virtual int getStatus()
	  {
	    return r_status;
	  }

	  /**
	   * Get the error description via an XML string
	   * @return the error description: an XML string
	   * @version 1.0
	   */
	  public virtual String getXMLDescription()
	  {
	    // <Error code="">
	    String Result="<Error code="+'"'+java.lang.Integer.toString(r_error)+'"'+">\n";

	    // Messages are escaped before insertion, so a quote or angle bracket in a message does not
	    // alter the XML.
	    if (r_message!=null)
	      for (int i=0;i<r_message.Length;i++)
	        Result+="<Message value="+'"'+System.Security.SecurityElement.Escape(r_message[i])+'"'+"/>\n";

	    Result+="</Error>\n";
	    return Result;
	  }
    }
}
