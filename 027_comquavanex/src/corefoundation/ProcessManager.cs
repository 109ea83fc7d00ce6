/*
 * Builds the process engine's pluggable parts by reflection from configurable class names: a
 * process context, an object source and an input stream renderer. The source and renderer are
 * built on first request and cached until their class name is changed. A new context is built and
 * registered with the ProcessRegister singleton on every request. A class that cannot be loaded or
 * instantiated yields null, which the source and renderer getters turn into a BOException and the
 * context getters pass back as null.
 */
using System;
namespace com.quavanex.corefoundation
{
	
	//--------------------------------------------------------------
	//Process class manager
	//--------------------------------------------------------------
	//
	public class ProcessManager
	{
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32778)]
		private static java.lang.Class managerClass = java.lang.Class.FromType(typeof(ProcessManager));
		
		private System.String package_class;
		
		private System.String object_factory;
		
		private System.String input_stream_renderer;
		
		private com.quavanex.corefoundation.BODataProviderInterfaces.BOSource _sourceObject;
		
		private com.quavanex.corefoundation.BODataProviderInterfaces.BOInputStreamRenderer _inputStreamRenderer;
		
		// Process Creation Handler
		
		private static com.quavanex.corefoundation.ProcessManager _processManager;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.Hashtable listOfPrototypes;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public ProcessManager()
		{
            package_class = null;
            object_factory = null;
            input_stream_renderer = null;
            _sourceObject = null;
            _inputStreamRenderer = null;
            listOfPrototypes = null;
			
			// Default class names; each is resolved only when its object is first requested, so a
			// missing class shows up then, not here.
			package_class = "com.quavanex.defaultkit.BOEngineImpl.DefaultProcessContext";
			object_factory = "com.quavanex.defaultkit.BOEngineImpl.DefaultProcessObjectFactory";
            input_stream_renderer = "com.quavanex.defaultkit.BOEngineImpl.DefaultInputStreamRenderer";
		}
		
		// 'Source' subscription
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.corefoundation.BODataProviderInterfaces.BOInputStreamRenderer getBOInputStreamAccess()
		{
			
			// A failed build leaves the cache null, so the next call tries again.
			if (_inputStreamRenderer == null)
			{
				_inputStreamRenderer = (com.quavanex.corefoundation.BODataProviderInterfaces.BOInputStreamRenderer) getObjectFromDefinition(input_stream_renderer);
			}
			
			if (_inputStreamRenderer == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("InputStream object is null");
			
			return _inputStreamRenderer;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual com.quavanex.corefoundation.BODataProviderInterfaces.BOSource getProcessObjectSource()
		{
			if (_sourceObject == null)
			{
				_sourceObject = (com.quavanex.corefoundation.BODataProviderInterfaces.BOSource) getObjectFromDefinition(object_factory);
			}
			
			if (_sourceObject == null)
				throw new com.quavanex.BOInterfaces.exception.BOException("Source object is null");
			return _sourceObject;
		}
		
		//
		// ProcessManagerFactory
		//
		public static ProcessManager instantiateManager()
		{
			// Gives a separate manager with its own caches, not the shared one from
			// getProcessManager.
			return new ProcessManager();
		}
		
		//
		// pour creer un process ...'
		//
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static ProcessManager getProcessManager()
		{
			// Locks on the class object, in addition to the method's own synchronization,
			// so only one shared manager is ever created.
			System.Threading.Monitor.Enter(managerClass);
			try
			{
				if (_processManager == null)
					_processManager = new ProcessManager();
				return _processManager;
			}
			finally
			{
				System.Threading.Monitor.Exit(managerClass);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext getProcessUserContext()
		{
			
			
			// A new context is built on every call; nothing is cached for contexts.
			com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext pContext = (com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext) getObjectFromDefinition(package_class);
			
			ProcessRegister register = ProcessRegister.getProcessRegister();
			// Only a non-null context is registered, so a failed build returns null and leaves the
			// register untouched.
			if (pContext != null)
				register.registerContext(pContext);
			return pContext;
		}
		
		//
		[com.ms.vjsharp.cor.JavaFlags(18)]
		private System.Object getObjectFromDefinition(System.String _definition)
		{
			
			System.Object obj = null;
			try
			{
				// Uses the named class's no-argument constructor; each of the three caught
				// failures prints its stack trace and leaves obj null.
				java.lang.Class cd = java.lang.Class.forName(_definition);
				obj = cd.newInstance();
			}
			catch (java.lang.ClassNotFoundException f)
			{
				f.printStackTrace();
			}
			catch (java.lang.InstantiationException f1)
			{
				f1.printStackTrace();
			}
			catch (java.lang.IllegalAccessException f2)
			{
				f2.printStackTrace();
			}
			return obj;
		}
		
		//
		//Process Context
		//
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext getProcessUserContext(java.util.Hashtable exeprops)
		{
			com.quavanex.corefoundation.BOEngineInterfaces.BOProcessContext c = getProcessUserContext();
			// Properties are set only when a context was built; otherwise the caller gets null.
			if (c != null)
				c.setProperties(exeprops);
			return c;
		}
		
		public virtual void  setInputStreamRenderer(System.String _class)
		{
			// The name and cache are reset only when no renderer is cached yet, or when a non-null
			// name differs from the current one. Example: with a renderer cached for class A,
			// passing A or null changes nothing, while passing B stores B and clears the cache, so
			// the next getBOInputStreamAccess builds B.
			if (_inputStreamRenderer == null || (_class != null && !com.ms.vjsharp.lang.StringImpl.equals(_class, input_stream_renderer)))
			{
				input_stream_renderer = _class;
				_inputStreamRenderer = null;
			}
		}
		
		public virtual void  setProcessObjectSource(System.String _class)
		{
			// Always replaces the name and drops the cached source, even when the name is
			// unchanged.
			object_factory = _class;
			_sourceObject = null;
		}
		
		public virtual void  setProcessUserContext(System.String _class)
		{
			// Nothing to clear here, since contexts are built fresh on each request.
			package_class = _class;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
