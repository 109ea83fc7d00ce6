/*
 * Runs business processes for one context. initProcess gets a prototype by UID from the process
 * manager's object source, creates an instance from it, registers the instance in the shared
 * ProcessRegister under this engine's context, and returns the instance UID. run, back,
 * abortProcess and the status queries look the instance up in that register by UID and context, so
 * initProcess must come first. When run returns any status other than NO_ERROR, the instance is
 * aborted and unregistered. Console tracing is turned on by the BPTrace environment variable.
 */
using System;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.util;
using com.quavanex.defaultkit.BOEngineImpl.type;
using System.Collections;
using System.Runtime.CompilerServices;

namespace com.quavanex.defaultkit.BOEngineImpl {
public class DefaultProcessEngine: BOProcessEngine {
	private bool BPTrace=false;


    private string _configurationFile = "ProcessEngineConfiguration.properties";
    private string process_implement = null;
    private bool init_engine = false;


	    /// <summary>
	    /// This key is passed to every register, lookup and unregister call, so instances are found
	    /// only through the engine that holds the same context.
	    /// </summary>
	    BOuid process_context;




    public DefaultProcessEngine(BOuid _context)/* throws BOException*/ {
         process_context = _context;
	// Tracing is on only when the variable equals "true" in any letter case; an unset variable
	// leaves it off.
	String value = System.Environment.GetEnvironmentVariable("BPTrace");
        if ((value != null) && value.ToLower().Equals("true")) this.BPTrace = true;
    }



    public BOuid initProcess(BOuid processProto, BOUserExeContext ctx, BOuid [] selection) /* throws BOException*/ {
        // A UID whose string form is null is rejected along with a null UID, because every
        // register key and message uses getAsString.
        if ((processProto == null) || (processProto.getAsString() == null))
            throw new BOException("The UID Prototype is null");

        BOuid result = null;
        try {
            BOProcess _prototype = getPrototype(ctx, processProto);
            if(BPTrace==true) Console.WriteLine("?????????????????????? _prototype="+_prototype);
            if (_prototype==null) throw new BOException("Prototype "+processProto.getAsString()+" not found");

            // The instance takes its name from the prototype's BO name, and it is built from the
            // prototype UID that was passed in.
            BOProcess _instance =  (BOProcess)_prototype.newInstance(ctx,processProto,_prototype.getBOName().getName());

            // Registration is what lets run, back and abortProcess find the instance later;
            // skipping it makes those calls throw "not found".
            ProcessRegister.getProcessRegister().registerProcess(_instance,process_context);


            result = _instance.getBOuid();
        } catch (BOException exc) {
            // The error is rethrown as a new BOException that carries only the original message.
            throw new BOException(exc.Message);
        }
        return result;
    }



    public BOResult run(BOuid process, java.util.Hashtable inputs)	 /* throws BOException*/ {
	BOProcess proc = getProcess(process);

	BOResult result = proc.run(inputs);
        // A null result, or one with NO_ERROR, leaves the process registered so later steps can
        // run.
        if (result!=null && result.getStatus()!=BOResult.NO_ERROR) {
	        if(result.getStatus()==BOResult.FINISH) {
        		// A FINISH status is replaced by a new result whose output object is the process
        		// itself, so the caller still reaches it after it leaves the register.
        		result=new DefaultBOResult(2,2,"Process "+proc.getBOName().getName()+" terminated correctly");
        		((DefaultBOResult)result).setOutputObject(proc);
        	}
            // Every status other than NO_ERROR ends here, including FINISH, so a finished or
            // failed process cannot be run again.
            abortProcess(process);
        }
        return result;
    }


    protected BOProcess getProcess(BOuid process) {    /* throws BOException*/

        BOProcess process_ptr = ProcessRegister.getProcessRegister().getProcess(process, process_context);
        if (process_ptr == null) {
            throw new BOException("Prototype " + process.getAsString() + " not found");
        }
        return process_ptr;
    }


    /// <summary>
    /// An unregistered UID counts as the last step, so a caller looping until the last step stops
    /// once the process has been aborted.
    /// </summary>
    public bool isLastProcessStep(BOuid process) {
       	BOProcess process_ptr = ProcessRegister.getProcessRegister().getProcess(process, process_context);
        if (process_ptr == null) {
            return true;
        }
        return process_ptr.isLastStep();
    }

    public void abortProcess(BOuid process)/* throws BOException*/ {
        BOProcess process_ptr = ProcessRegister.getProcessRegister().getProcess(process, process_context);
        if (process_ptr == null) {
            throw new BOException("Prototype " + process.getAsString() + " not found");
        }
        // The process is aborted before it is unregistered, while the register still holds the
        // reference.
        process_ptr.abort();
        ProcessRegister.getProcessRegister().unregisterProcess(process_ptr, process_context);
    }

    protected BOProcess getPrototype(BOUserExeContext ctx, BOuid uid_prototype) {
        // The prototype is requested with the kind "Process" and the type "BOProcess", and the
        // result is cast to BOProcess.
        return (BOProcess)ProcessManager.getProcessManager().getProcessObjectSource().newRef(ctx, uid_prototype, "Process", "BOProcess",null);
    }

    public BOResult back(BOuid process) {/* throws BOException {*/

        BOProcess process_ptr = ProcessRegister.getProcessRegister().getProcess(process, process_context);
        if (process_ptr == null) {
            throw new BOException("Prototype " + process.getAsString() + " not found");
        }
        BOResult result = process_ptr.back();
        return result;
    }


    public  bool isBackSupported(BOuid process) {

	// An unregistered process reports that back is not supported instead of throwing, unlike back
	// itself.
	BOProcess process_ptr = ProcessRegister.getProcessRegister().getProcess(process,process_context);
	if(process_ptr==null)
		return false;
	return process_ptr.isBackSupported();
    }


}
}
