using System;
using Hashtable = java.util.Hashtable;
using com.quavanex.corefoundation;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/**
	 * Default BO User Execution Context.
	 * @version 1.0
	 */
	public class DefaultBOUserExeContext:BOUserExeContext
	{
	  private bool BPTrace=false;

	  public Hashtable _variables=null;
	  public Hashtable _instanceNumber=null;
	  public BOuid ctxt_uid=null;
	  public DefaultBOBasket _basket=null;


	  //Constructor
	  public DefaultBOUserExeContext()
	  {
	    // Look for a system property "BPTrace" to known if we have to check if all
	    // the instances are released.
	    String val=java.lang.System.getProperty("BPTrace");
	    // Tracing is enabled only when the BPTrace system property equals "true", ignoring case.
	    // It is read once per context.
	    if (val!= null && val.ToLower().Equals("true"))
	      BPTrace = true;

	    // Every context built here reports the same fixed UID, BP_System.
	    ctxt_uid=new DefaultBOuid("BP_System");
	  }

	  /**
	   * Get the BO basket.
	   * @version 1.0
	   */
	  public virtual BOBasket getBOBasket()
	  {
	    if (_basket==null)
	      _basket=new DefaultBOBasket();
	    return _basket;
	  }

	  /**
	   * Return the User UID
	   * @return the User UID
	   * @version 1.0
	   */
	  public virtual BOuid getBOuid()
	  {
	    return ctxt_uid;
	  }

	  /**
	   * Release an execution context.
	   * @version 1.0
	   */
	  public virtual void abort()
	  {
	    // Instances must be unreferenced before the counts are cleared, because unrefInstances
	    // reads the counts to know what to release.
	    unrefInstances();

	    if (_instanceNumber!=null)
	      _instanceNumber.clear();

	    if (_variables!=null)
	      _variables.clear();

	    // Unlike close, abort also drops the basket. getBOBasket will then create a fresh empty
	    // one.
	    _basket=null;
	  }

	  /**
	   * Release an execution context.
	   * @version 1.0
	   */
	  public virtual void commit()
	  {

	  }

	  /**
	   * Release an execution context.
	   * @version 1.0
	   */
	  public virtual void close()
	  {
	    unrefInstances();

	    if (_instanceNumber!=null)
	      _instanceNumber.clear();

	    if (_variables!=null)
	      _variables.clear();
	  }

	 /**
	  * Internal method for closing the objects in
	  * error.
	  */
	  private void unrefInstances()
	  {
	    if (_instanceNumber != null)
	    {
	        StringBOuid loop_uid = new StringBOuid("XML", "");
	      java.util.Enumeration keys=_instanceNumber.keys();

	      while (keys.hasMoreElements())
	      {
	        try
	        {
		  String uid = (String)keys.nextElement();
	          java.lang.Integer i=(java.lang.Integer)_instanceNumber.get(uid);
	          int number = 0;
	          if (i != null)
	            number = i.intValue();

	          // Keys may carry "@father" from getNewInstanceNumber. The suffix is stripped, so the
	          // same construction under different fathers maps to the same instance UIDs.
	          int mrk = uid.IndexOf('@');
	          if (mrk != -1)
	            uid = uid.Substring(0, mrk);

	            // Instances are numbered from 1 to the count. For a count of 3, uid/1, uid/2 and
	            // uid/3 are released, then uid itself.
	            for (int n=1; n<=number; n++)
		    {   
		      loop_uid.setUID(uid + "/" + n);	      
	              ProcessManager.getProcessManager().getProcessObjectSource().unref(this, loop_uid);
		    }

	          // unref the construction
	      	    loop_uid.setUID(uid);	

	           ProcessManager.getProcessManager().getProcessObjectSource().unref(this, loop_uid);
	        }
	        catch (BOException e)
	        {
	          e.printStackTrace();
	        }
	      }
	    }
	  }

	  /**
	   * Remove an instance of a BOObject
	   * @param _uid the UID of the operator construction
	   * @version 1.0
	   */
	  public virtual void removeInstanceNumber(BOuid _uid,BOuid _fatherUID)
	  {
	    String uid=_uid.getAsString();
	    if (_fatherUID != null)
	      uid=uid + "@" + _fatherUID.getAsString();

	    if (BPTrace)
	      Console.WriteLine(">>>>>>DefaultBOUserExeContext>>>>>>>>> remove number on " + uid);

	    // An unknown key is ignored. A known key can be decremented past zero, because there is no
	    // lower bound.
	    if (_instanceNumber!=null && _instanceNumber.get(uid) != null)
	    {
	        java.lang.Integer val = (java.lang.Integer)_instanceNumber.get(uid);
	      int ret=val.intValue()-1;
	      _instanceNumber.put(uid,new java.lang.Integer(ret));
	    }
	  }

	  /**
	   * Get the instance number of a BOObject: return the number
	   * @param _uid the UID of the operator construction
	   * @return the number
	   * @version 1.0
	   */
	  public virtual int getNewInstanceNumber(BOuid _uid,BOuid _fatherUID)
	  {
        // Counting starts at 1 for each key. A construction under a different father gets its own
        // sequence, e.g. "A@P1" and "A@P2" each start at 1.
        int number = 1;

		String uid=_uid.getAsString();
	    if (_fatherUID != null)
	      uid=uid + "@" + _fatherUID.getAsString();

	    if (_instanceNumber==null || _instanceNumber.get(uid) == null)
	    {
	      if (_instanceNumber==null)
	        _instanceNumber=new Hashtable();
	      if (BPTrace)
	        Console.WriteLine(">>>>>>DefaultBOUserExeContext>>>>>>>>> add _uid="+_uid+" value="+_uid.getAsString());
	      _instanceNumber.put(uid,new java.lang.Integer(1));
	    }
	    else
	    {
	        java.lang.Integer val = (java.lang.Integer)_instanceNumber.get(uid);
	      number=val.intValue()+1;
	      _instanceNumber.put(uid,new java.lang.Integer(number));
	    }
	    return number;
	  }

	  /**
	   * Put a variable
	   * @version 1.0
	   */
	  public virtual void putValue(String id,Object _value)
	  {
	    // The variable table is created on first put. getValue returns null until then.
	    if (_variables==null)
	      _variables=new Hashtable();
	     _variables.put(id,_value);
	  }

	  /**
	   * Get a variable
	   * @version 1.0
	   */
	  public virtual Object getValue(String id)
	  {
	    if (_variables==null)
	      return null;
	    return _variables.get(id);
	  }
        }
}
