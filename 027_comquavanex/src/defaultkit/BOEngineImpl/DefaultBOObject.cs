/*
 * Holds a business object's description, its attributes and its father, and runs it. execute loads
 * the implementation class named in the description, feeds it the input attributes and stores its
 * results as output attributes. executeNextStep drives a process one step at a time: it resolves
 * the step's object through the process manager, instantiates it and runs it through executeTask.
 * The hooks updateContextFromPrevious, executeContextManagement, startNewProcess and
 * analyseException do little here and are meant for subclasses. setContext must be called before
 * execution, since execute, newRef and getStepByUID use _context.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// Base of the default business objects (Form, Method, Process). An object is built from
	/// its description (_prototype); an instance made from it by newInstance carries the number
	/// given by its execution context, and its uid is the prototype's uid followed by "/number".
	/// A process walks its steps with executeNextStep: a step node names its object by the
	/// attributes ObjectUID, ObjectName and ObjectType; a node naming no object manages the
	/// context (executeContextManagement).
	/// </summary>
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
	public abstract class DefaultBOObject : BOObject
	{
		[JavaFlags(4)]
		public CATXMLNode _prototype;
		[JavaFlags(4)]
		public BOUserExeContext _context;
		[JavaFlags(4)]
		public String bo_name;
		[JavaFlags(4)]
		public BOuid bo_uid;
		/// <summary>
		/// Zero for a prototype; a positive number marks an instance and is appended to its uid.
		/// </summary>
		public int instanciate;
		[JavaFlags(4)]
		public Hashtable attributes_definition;

		private BOuid bo_father;
		/// <summary>
		/// Attribute values keyed by the uid's string form; created on the first set.
		/// </summary>
		private Hashtable attributes;

		public DefaultBOObject(BOuid b_uid, String b_name)
		{
			_prototype = null;
			_context = null;
			bo_uid = b_uid;
			bo_name = b_name;
			instanciate = 0;
			attributes_definition = null;
			bo_father = null;
			attributes = null;
		}

		// ***************
		// Description
		// ***************
		public virtual CATXMLNode getDescription()
		{
			return _prototype;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual void setDescription(CATXMLNode xml_def)
		{
			_prototype = xml_def;
		}

		[JavaFlags(4)]
		public virtual void setContext(BOUserExeContext ctx)
		{
			_context = ctx;
		}

		// ***************
		// BOObject
		// ***************
		public virtual BOuid getBOuid()
		{
			// For uid "P1" and instanciate 3 this gives "P1/3"; a prototype keeps "P1".
			if (instanciate > 0)
				return new DefaultBOuid(bo_uid.getAsString() + "/" + instanciate);
			return bo_uid;
		}

		public virtual BOName getBOName()
		{
			return new DefaultBOName(bo_name);
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOuid getFather(BOUserExeContext ctx)
		{
			return bo_father;
		}

		public virtual void setFather(BOUserExeContext ctx, BOuid _father_uid)
		{
			bo_father = _father_uid;
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual Object getAttributeValue(BOuid uuid)
		{
			// With no attribute ever set, every lookup gives null.
			if (attributes == null)
				return null;
			return attributes.get(uuid.getAsString());
		}

		/// <summary>
		/// A null value removes the attribute.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual void setAttributeValue(BOUserExeContext ctx, BOuid uuid, Object val)
		{
			// ctx is not used; the map is created lazily on the first set.
			if (attributes == null)
				attributes = new Hashtable();
			if (val == null)
				attributes.remove(uuid.getAsString());
			else
				attributes.put(uuid.getAsString(), val);
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual Object getAttributeIndexedValue(BOuid uuid, int ind)
		{
			Object value = getAttributeValue(uuid);
			if (value is Object[])
				return ((Object[])value)[ind];
			if (value is Vector)
				return ((Vector)value).elementAt(ind);
			// A single value counts as one element: value "x" gives "x" at index 0 and null at any
			// other index.
			return ind == 0 ? value : null;
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOuid[] getAttributesUid(BOUserExeContext ctx)
		{
			if (attributes == null)
				return new BOuid[0];
			BOuid[] result = new BOuid[attributes.size()];
			Enumeration keys = attributes.keys();
			// Keys come out in Hashtable order, not insertion order; each stored string is wrapped
			// back into a StringBOuid of kind "XML".
			for (int i = 0; keys.hasMoreElements(); i++)
				result[i] = new StringBOuid("XML", (String)keys.nextElement());
			return result;
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOAttributeDefinition getAttributeDefinition(BOuid uuid)
		{
			if (attributes_definition == null)
				return null;
			return (BOAttributeDefinition)attributes_definition.get(uuid.getAsString());
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual String[] getAllMaskName(BOUserExeContext ctx)
		{
			// No masks are defined here, so getMask gives null for any name.
			return new String[0];
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOForm getMask(BOUserExeContext ctx, String maskname)
		{
			return null;
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public abstract BOObject newInstance(BOUserExeContext ctx, BOuid uid, String name);

		// ***************
		// Execution: the implementation class named by the description
		// <Implementation language="Java" class="..."/> runs through BOMethodStdImpl, with the
		// attributes named by Inputs/argument as inputs; its results are set as the attributes
		// named by Outputs/argument, and the object itself is the output.
		// ***************
		[JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
		public virtual BOResult execute(BOUserExeAccessContext ctx)
		{
			try
			{
				String _class = getAttributeValue(getChildNode(_prototype, "Implementation"), "class");
				if (_class == null)
					throw new BOException("No implementation for " + bo_name);
				// The class is loaded by name and must have a public no-argument constructor and
				// be a BOMethodStdImpl.
				BOMethodStdImpl impl = (BOMethodStdImpl)java.lang.Class.forName(_class).newInstance();
				impl.attachedOn(this);
				impl.setExecutionContext(ctx);

				CATXMLNode[] _inputs = getElements(getChildNode(_prototype, "Inputs"), "argument");
				// A description with no Inputs gives an empty input array.
				Object[] inputs = new Object[_inputs == null ? 0 : _inputs.Length];
				for (int i = 0; i < inputs.Length; i++)
					inputs[i] = getAttributeValue(new StringBOuid("XML", getAttributeValue(_inputs[i], "uid")));
				impl.run(inputs);

				java.lang.Exception toThrow = impl.getExceptionToThrow();
				if (toThrow != null)
					throw new BOExecutionException(toThrow.getMessage(), toThrow);
				// Any error code other than -1 ends execution with that code and its messages, and
				// no outputs are stored.
				if (impl.getErrorCode() != -1)
					return new DefaultBOResult(impl.getErrorCode(), impl.getErrorMessages());

				Object[] results = impl.getResults();
				CATXMLNode[] _outputs = getElements(getChildNode(_prototype, "Outputs"), "argument");
				// Outputs and results pair by position and stop at the shorter list: with 3
				// outputs and 2 results, only the first two attributes are set.
				for (int i = 0; _outputs != null && results != null && i < _outputs.Length && i < results.Length; i++)
					setAttributeValue(_context, new StringBOuid("XML", getAttributeValue(_outputs[i], "uid")), results[i]);

				// The object itself is the result; its source is the instance uid and its origin
				// is the father.
				DefaultBOResult result = new DefaultBOResult(this);
				result.setSource(getBOuid());
				result.setOrigin(getFather(_context));
				return result;
			}
			catch (BOExecutionException)
			{
				// This catch comes before the general one so that an execution exception already
				// built passes through unwrapped.
				throw;
			}
			catch (BOMethodExecutionException e)
			{
				// The wrapped cause is kept when there is one, so callers see the original
				// exception.
				throw new BOExecutionException(e.getMessage(), e.getWrappedException() != null ? e.getWrappedException() : e);
			}
			catch (java.lang.Exception e)
			{
				throw new BOExecutionException(e.getMessage(), e);
			}
		}

		// ***************
		// Steps
		// ***************
		/// <summary>
		/// Runs the step _next after _previous: a null step ends the process (status 2); a step of
		/// ObjectType BOProcess starts a sub-process; any other object is referenced under
		/// current_father, instanciated and run by executeTask. An execution failure runs the
		/// action the object gives for it (analyseException), else it is the result (-11).
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult executeNextStep(CATXMLNode _previous, CATXMLNode _next, Hashtable inputs, BOObject current_father)
		{
			// Runs before the null check, so the previous step's data is taken in even when the
			// process ends.
			updateContextFromPrevious(_previous, inputs);
			if (_next == null)
				return new DefaultBOResult(2, 2, "Process " + bo_name + " finished");

			String uid = getAttributeValue(_next, "ObjectUID");
			// A step with no ObjectUID is a context step.
			if (uid == null)
				return executeContextManagement(_next);
			String name = getAttributeValue(_next, "ObjectName");
			String type = getAttributeValue(_next, "ObjectType");
			StringBOuid s_uid = new StringBOuid("XML", uid);
			// The literal is compared first, so a missing ObjectType simply falls through to the
			// ordinary object path.
			if ("BOProcess".Equals(type))
				return startNewProcess(s_uid, name, _previous, _next, inputs, null);

			// The reference is made under current_father, which sets where the object sits in the
			// process.
			BOObject _ref = ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, s_uid, name, type, current_father);
			if (_ref == null)
				return new DefaultBOResult(-11, -11, "Object " + uid + " not found");
			BOObject _instance = _ref.newInstance(_context, s_uid, name);
			try
			{
				return executeTask(_previous, _instance, _next, inputs);
			}
			catch (BOExecutionException e)
			{
				// analyseException sees the innermost cause when there is one.
				java.lang.Exception cause = e.getWrappedException() != null ? e.getWrappedException() : e;
				BOObject _action = analyseException(cause, _instance, current_father);
				if (_action == null)
					return new DefaultBOExecutionExceptionResult(e);
				// The recovery action runs in the failed object's place, with the same step and
				// inputs.
				return executeTask(_previous, _action, _next, inputs);
			}
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
		public virtual BOResult executeTask(CATXMLNode _previous, BOObject i_object, CATXMLNode _next, Hashtable inputs)
		{
			// The previous step is dropped here; subclasses can override this overload to use it.
			return executeTask(i_object, _next, inputs);
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
		public virtual BOResult executeTask(BOObject i_object, CATXMLNode _next, Hashtable inputs)
		{
			// An object that cannot be executed is returned as its own result, unchanged.
			if (i_object is BOExecutable)
				return ((BOExecutable)i_object).execute(_context);
			return new DefaultBOResult(i_object);
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual BOResult startNewProcess(BOuid p_uuid, String elt_name, CATXMLNode _previousStep, CATXMLNode _next, Hashtable inputs, BOObject _link)
		{
			// Without an override, every sub-process step fails with -11.
			return new DefaultBOResult(-11, -11, "Process " + bo_name + " can't start the process " + p_uuid.getAsString());
		}

		public virtual void updateContextFromPrevious(CATXMLNode _previous, Hashtable inputs)
		{
		}

		/// <summary>
		/// The default just reports the context as initialized (status 1).
		/// </summary>
		public virtual BOResult executeContextManagement(CATXMLNode _next)
		{
			return new DefaultBOResult(1, 1, "Context initialized");
		}

		[JavaFlags(4)]
		public virtual BOObject analyseException(java.lang.Exception e, BOObject i_object, BOObject current_father)
		{
			// Null means no recovery action, so the failure becomes the step's result.
			return null;
		}

		/// <summary>
		/// The step node naming the object of that uid (an instance uid "uid/n" names the step of
		/// "uid"), searched in this object's description or else in the one of its father.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public virtual CATXMLNode getStepByUID(String _uid)
		{
			CATXMLNode root = getDescription();
			// An instance may carry no description of its own, so the father's description is
			// fetched through the process manager.
			if (root == null && getFather(_context) != null)
				root = ((DefaultBOObject)ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, getFather(_context))).getDescription();
			CATXMLNode step = findStep(root, _uid);
			// For "S1/2" with no step of its own, the search is repeated for "S1".
			int p = _uid.LastIndexOf('/');
			if (step == null && p != -1)
				step = findStep(root, _uid.Substring(0, p));
			return step;
		}

		/// <summary>
		/// Depth-first search in document order; the first node whose ObjectUID matches wins.
		/// </summary>
		private static CATXMLNode findStep(CATXMLNode node, String _uid)
		{
			if (node == null)
				return null;
			if (_uid.Equals(node.getAttributeValue("ObjectUID")))
				return node;
			Enumeration e = node.getChildren();
			while (e.hasMoreElements())
			{
				CATXMLNode step = findStep((CATXMLNode)e.nextElement(), _uid);
				if (step != null)
					return step;
			}
			return null;
		}

		// ***************
		// XML description
		// ***************
		public virtual String getAttributeValue(CATXMLNode node, String name)
		{
			return XMLManipulator.getAttributeValue(node, name);
		}

		public virtual CATXMLNode getChildNode(CATXMLNode node, String tag)
		{
			return XMLManipulator.getChildNode(node, tag);
		}

		public virtual CATXMLNode[] getElements(CATXMLNode node, String tag)
		{
			return XMLManipulator.getElements(node, tag);
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// The copy is shallow, so the original and the copy share the same attributes
			// Hashtable and description node.
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
