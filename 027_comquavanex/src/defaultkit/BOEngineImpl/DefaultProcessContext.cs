//Creation date: 28/02/2002
using System;
using System.Collections;
using Hashtable = java.util.Hashtable;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation.BOEvent;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/**
	 * Default process context implementation.
	 * This object is the execution context of the process.
	 */
	public class DefaultProcessContext:BOProcessContext,BOUserContext
	{
	  private Hashtable properties;
	  private DefaultProcessEngine _engine;
	  private BOuid _uid;

	  private ArrayList list_listener;

	  /**
	   * Build a DefaultProcessContext.
	   * @version 1.0
	   */
	  public DefaultProcessContext()
	  {
		properties=null;
		_engine=null;
		list_listener=null;

		// All contexts share the fixed UID BPProcessModeler, and each one owns its own engine.
		_uid=new DefaultBOuid("BPProcessModeler");
	    _engine=new DefaultProcessEngine(_uid);
	  }

	  /**
	   * Create and return an execution context.
	   * @version 1.0
	   */
	  public virtual BOUserExeContext getExecutionContext(Hashtable exeprops) 
	                            
	  {
	    // The properties are not used. Each call returns a new, empty execution context.
	    return new DefaultBOUserExeContext();
	  }

	  /**
	   * Set the hashtable containing user properties.
	   * @version 1.0
	   */
	  public virtual void setProperties(Hashtable exeprops)
	  {
	    properties=exeprops;
	  }

	  /**
	   * Add a  user property.
	   * @version 1.0
	   */
	  public virtual void addProperty(String _name,Object _value)
	  {
	    if (properties==null)
	      properties=new Hashtable();
	    properties.put(_name,_value);
	  }

	  /**
	   * Remove a user property.
	   * @version 1.0
	   */
	  public virtual void removeProperty(String _name)
	  {
	    if (properties!=null)
	      properties.remove(_name);
	  }


	  /**
	   * Initialize a process.
	   * Return an UID on the process which is a BOObject.
	   * @version 1.0
	   */
	  public virtual BOuid initProcess(BOuid processProto,BOuid[] selection) 
	                            
	  {
	    // Each initProcess gets a new execution context, so instance counts and variables are
	    // never shared between processes started here. The current properties are passed along but
	    // are not used.
	    return _engine.initProcess(processProto,getExecutionContext(properties),selection);
	  }

	  /**
	   * Run the Process.
	   * @param process the reference to the process representation
	   * @param inputs the process inputs
	   * @return the result of the process exacution (outputs, status code, ...)
	   * @exception BOException
	   * @version 1.0
	   */
	  public virtual BOResult run(BOuid process,Hashtable inputs) 
	                            
	  {
	    return _engine.run(process,inputs);
	  }

	  /**
	  * Execute the back operation of the process.
	  * @param process the reference to the process representation
	  * @return the result of the process execution (outputs, status code, ...)
	  * @exception BOException 
	  * @version 1.0
	  */
	  public virtual BOResult back(BOuid process) 
	                            
	  {
	    return _engine.back(process);
	  }

	  /**
	  * check if the back operation of the process is supported
	  * @param process the reference to the process representation
	  * @return test result
	  * @version 1.0
	  */
	  public virtual bool isBackSupported(BOuid process) 
	  {
	    return _engine.isBackSupported(process);
	  }


	  /**
	  * check if the last step of the process is reached
	  * @param process the reference to the process representation
	  * @return test result
	  * @version 1.0
	  */
	  public virtual bool isLastProcessStep(BOuid process) 
	  {
	    return _engine.isLastProcessStep(process);
	  }

	  /**
	  * Abort the current execution and initialize the process execution.
	  * @param process the reference to the process representation
	  * @exception BOException
	  * @version 1.0
	  */
	  public virtual void abortProcess(BOuid process) 
	                            
	  {
	   _engine.abortProcess(process);
	  }

	  /**
	   * Add a process context listener
	   * @param _listener the Process Context Listener
	   * @version 1.0
	   */
	  public virtual void addBOProcessContextListener(BOProcessContextListener _listener)
	  {

	  // Null listeners are ignored. The same listener can be added more than once, and each Remove
	  // call takes away one occurrence.
	  if (_listener==null)
	    return;
	  if (list_listener==null)
	    list_listener=new ArrayList(2);
	  list_listener.Add(_listener);
	  }

	  /**
	   * Remove a process context listener
	   * @param _listener the Process Context Listener
	   * @version 1.0
	   */
	  public virtual void removeBOProcessContextListener(BOProcessContextListener _listener)
	  {
	  if (list_listener==null || _listener==null)
	    return;
	    list_listener.Remove(_listener);
	  }

	  /**
	   * Return the unique UID of the context
	   * @version 1.0
	   */
	  public virtual BOuid getBOuid()
	  {
	    return _uid;
	  }
    }

}
