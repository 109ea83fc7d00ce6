/*
 * Keeps one shared registry that links process contexts to the processes they host. It uses two
 * hash tables keyed by the getAsString form of each uid. A context must be added with
 * registerContext before any process can be registered under it. Otherwise registerProcess,
 * unregisterProcess and getProcess print the BOException from getListOfProcess and do nothing or
 * return null. getProcessRegister hands out the shared instance, and both tables are created on
 * first use.
 */
using System;
namespace com.quavanex.corefoundation
{
	
	//--------------------------------------------------------------
	//Process Register : a Singleton
	//--------------------------------------------------------------
	public class ProcessRegister
	{
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32778)]
		private static java.lang.Class registerClass = java.lang.Class.FromType(typeof(ProcessRegister));
		
		/// <summary>
		/// Read once in the constructor from the system property of that name; true in any letter
		/// case turns on the register and unregister trace lines.
		/// </summary>
		private bool BPTrace;
		
		// singleton
		private static ProcessRegister _processRegister;
		
		// Context matching
		// map[ProcessContext.uid, processes matching the ProcessContext]
		// conversion BOuid -> String
		private java.util.Hashtable h_context;
		
		// Process matching
		// map[Process.uid, ProcessContext.uid]
		private java.util.Hashtable h_domain;
		
		public ProcessRegister()
		{
			
			BPTrace = false;
			h_context = null;
			h_domain = null;
			System.String check = java.lang.System.getProperty("BPTrace");
			if (check != null && com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.StringImpl.toLowerCase(check), "true"))
				BPTrace = true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  registerContext(com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext _context)
		{
			if (h_context == null)
				h_context = new java.util.Hashtable();
			// Puts a fresh empty table, which replaces any table already held for the same uid, so
			// registering a context twice drops the processes recorded under it.
			h_context.put(_context.getBOuid().getAsString(), new java.util.Hashtable());
		}
		
		// get the handler of the process
		public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getRegisterHost(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _process)
		{
			// Null before any process has been registered, and also for a process uid that was
			// never registered.
			if (h_domain == null)
				return null;
			return (com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid) h_domain.get(_process.getAsString());
		}
		
		// register a process
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  registerProcess(com.quavanex.corefoundation.BODataInterfaces.BOProcess _process, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _context)
		{
			// get the list of process
			try
			{
				// The context lookup runs first, so when it throws, the process is stored in
				// neither table.
				java.util.Hashtable p = getListOfProcess(_context);
				System.String s = _process.getBOuid().getAsString();
				p.put(s, _process);
				
				if (h_domain == null)
					h_domain = new java.util.Hashtable();
				// Stores the reverse link read by getRegisterHost; the value is the context uid
				// object itself, not its string.
				h_domain.put(s, _context);
				
				if (BPTrace)
					java.lang.System.@out.println(new System.Text.StringBuilder().Append("++++++++++++++++++ register ").Append(_process.getBOuid().getAsString()).ToString());
			}
			catch (com.quavanex.BOInterfaces.exception.BOException f)
			{
				f.printStackTrace();
			}
		}
		
		// unregister Process
		public virtual void  unregisterProcess(com.quavanex.corefoundation.BODataInterfaces.BOProcess _process, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _context)
		{
			// get the list of process
			try
			{
				java.util.Hashtable p = getListOfProcess(_context);
				// Only the context's table changes; the h_domain entry stays, so getRegisterHost
				// still returns the context for this process afterwards.
				p.remove(_process.getBOuid().getAsString());
				
				if (BPTrace)
					java.lang.System.@out.println(new System.Text.StringBuilder().Append("++++++++++++++++++ unregister ").Append(_process.getBOuid().getAsString()).ToString());
			}
			catch (com.quavanex.BOInterfaces.exception.BOException f)
			{
				f.printStackTrace();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual java.util.Hashtable getListOfProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _context)
		{
			
			if (h_context == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("ProcessContext register is null");
			
			// The two throws mark different cases: no context registered at all, or this
			// particular context uid missing.
			java.util.Hashtable p = (java.util.Hashtable) h_context.get(_context.getAsString());
			
			if (p == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("ProcessContext is not registered");
			
			return p;
		}
		
		// find the 'process' with its uid
		public virtual com.quavanex.corefoundation.BODataInterfaces.BOProcess getProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _process, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _context)
		{
			
			try
			{
				java.util.Hashtable p = getListOfProcess(_context);
				
				// Null when the context holds no process under this uid.
				return (com.quavanex.corefoundation.BODataInterfaces.BOProcess) p.get(_process.getAsString());
			}
			catch (com.quavanex.BOInterfaces.exception.BOException f)
			{
				f.printStackTrace();
			}
			
			
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static ProcessRegister getProcessRegister()
		{
			
			// Locks on the class object so the singleton is created once.
			System.Threading.Monitor.Enter(registerClass);
			try
			{
				if (_processRegister == null)
					_processRegister = new ProcessRegister();
				return _processRegister;
			}
			finally
			{
				System.Threading.Monitor.Exit(registerClass);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
