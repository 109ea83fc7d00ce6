/*
 * Runs a process whose steps are children of an XML description, one step at a time. run calls
 * start on the first call, which sets up stack_process with this process and points the current
 * step at the first child of the description. Each runForward picks the following step with
 * getNextStep and passes it to the inherited executeNextStep. Step instances executed through
 * executeTask are recorded in _instanceInProcess by UID string, and their inputs are also copied
 * into runtimeEnv, so later steps' input mappings can read earlier instances and named values.
 * While another process is on top of stack_process, runForward and gotoPreviousStep hand off to
 * it.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
    /// <summary>
    /// Implementation of a BOProcess.
    /// </summary>
    [JavaInterfaces("1;com/quavanex/corefoundation/BODataInterfaces/BOProcess;")]
    public class DefaultBOProcess : DefaultBOObject, BOProcess
    {
        /// <summary>
        /// Node of the step being run, null until start; getNextStep moves it forward and sets it
        /// to null once no following step exists.
        /// </summary>
        [JavaFlags(0)]
        public CATXMLNode _step;
        /// <summary>
        /// Node whose children form the level of steps being walked; setDescription and start set
        /// it to the description, and getNextStep or isLastStep switch it to a nested BOProcess
        /// node when they step into one.
        /// </summary>
        [JavaFlags(0)]
        public CATXMLNode _father;
        /// <summary>
        /// Null until the first start, which is how run tells a first call from a later one. The
        /// top entry is the process whose steps runForward executes.
        /// </summary>
        [JavaFlags(0)]
        public Stack stack_process;
        /// <summary>
        /// Created on first write; maps input names to values and is read by "inContext" input
        /// mappings through getValue.
        /// </summary>
        [JavaFlags(4)]
        public Hashtable runtimeEnv;
        /// <summary>
        /// Step instances already prepared, keyed by getBOuid().getAsString(); linkstep mappings,
        /// putInContext and gotoPreviousStep look instances up here.
        /// </summary>
        [JavaFlags(4)]
        public Hashtable _instanceInProcess;
        /// <summary>
        /// UID string of the last executable step that ran; while it is null, setValues treats
        /// inputs as inputs of the first step.
        /// </summary>
        [JavaFlags(4)]
        public string previousStep;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="b_uid">The BO UID</param>
        /// <param name="b_name">The BO name</param>
        public DefaultBOProcess(BOuid b_uid, string b_name) : base(b_uid, b_name)
        {
            _step = null;
            _father = null;
            stack_process = null;
            runtimeEnv = null;
            _instanceInProcess = null;
            previousStep = null;
        }

        /// <summary>
        /// java.util.Hashtable rejects null keys and values with a NullPointerException, so every
        /// name and value stored here must be non-null.
        /// </summary>
        public void putDataInEnv(string _name, object value)
        {
            if (runtimeEnv == null)
                runtimeEnv = new Hashtable();
            runtimeEnv.put(_name, value);
        }

        /// <summary>
        /// Returns null both before anything was stored and for an unknown name, so callers cannot
        /// tell these cases apart.
        /// </summary>
        public object getValue(string _name)
        {
            if (runtimeEnv == null)
                return null;
            return runtimeEnv.get(_name);
        }

        /// <summary>
        /// Can be set only once; a second call throws. It also moves _father back to the top of the
        /// description so stepping starts at the outer level.
        /// </summary>
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public override void setDescription(CATXMLNode xml_def)
        {
            if (_prototype != null)
                throw new BOException("Impossible to overwrite a prototype");
            _prototype = xml_def;
            _father = xml_def;
        }

        /// <summary>
        /// A prototype that was never given a context throws here instead of returning null.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public BOUserExeContext getUserExeContext()
        {
            if (_context == null)
                throw new BOException("User execute context is null");
            return _context;
        }

        [JavaFlags(4)]
        public override void setContext(BOUserExeContext ctx)
        {
            _context = ctx;
        }

        /// <summary>
        /// A null uid gets a newly generated DefaultBOuid. The result comes from initInstance and
        /// is null if that setup failed.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, string name)
        {
            DefaultBOProcess _process = null;
            if (uid != null)
                _process = new DefaultBOProcess(uid, name);
            else
                _process = new DefaultBOProcess(new DefaultBOuid(), name);
            return initInstance(ctx, _process);
        }

        /// <summary>
        /// Copies this object's description into the new instance. With a ctx, the instance uses
        /// that context, the father this object has in ctx, and an instance number from the
        /// context. Without one, it reuses this object's own context and father, and instanciate
        /// keeps its default. A BOException is printed and null is returned.
        /// </summary>
        [JavaFlags(20)]
        public DefaultBOProcess initInstance(BOUserExeContext ctx, DefaultBOProcess _instance)
        {
            try
            {
                _instance.setDescription(getDescription());
                if (ctx != null)
                {
                    _instance.setContext(ctx);
                    _instance.setFather(ctx, getFather(ctx));
                    // ctx must be a DefaultBOUserExeContext; any other implementation fails the
                    // cast with an InvalidCastException.
                    _instance.instanciate = ((DefaultBOUserExeContext)ctx).getNewInstanceNumber(getBOuid(), getFather(ctx));
                }
                else
                {
                    _instance.setContext(_context);
                    _instance.setFather(_context, getFather(_context));
                }
                return _instance;
            }
            catch (BOException e)
            {
                e.printStackTrace();
            }
            return null;
        }

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public BOResult start(Hashtable inputs)
        {
            // A new stack on each start drops any nested process that a previous run left on it.
            stack_process = new Stack();
            stack_process.push(this);
            // Starts from the first child of the description, walked from the description itself
            // even after a run that entered a nested process. runForward then works out the
            // following step from it.
            _father = _prototype;
            setCurrentStep(_prototype.getFirstChild());
            return runForward(inputs);
        }

        /// <summary>
        /// Copies each input into the attribute of the same name on the instance registered under
        /// _uid, normally the previous step, and into runtimeEnv. It returns without effect when no
        /// instance has been registered yet or _uid is unknown.
        /// </summary>
        [JavaFlags(4)]
        public void putInContext(string _uid, Hashtable inputs)
        {
            if (_instanceInProcess == null)
                return;
            if (inputs != null)
            {
                Enumeration keys = inputs.keys();
                java.lang.System.@out.println(">>> Put in context _uid=" + _uid);
                DefaultBOObject _instance = (DefaultBOObject)_instanceInProcess.get(_uid);
                java.lang.System.@out.println(">>> find result=" + _instance);
                if (_instance == null)
                {
                    java.lang.System.@out.println(">>>>>>>>>>>>>>>>**WARNING**<<<<<<<<<<<<<<<" + _uid + " not found in _instanceInProcess");
                    return;
                }
                // One UID object in the "XML" domain is re-pointed at each key in turn.
                StringBOuid l_uid = new StringBOuid("XML", "");
                while (keys.hasMoreElements())
                {
                    try
                    {
                        string _attrName = (string)keys.nextElement();
                        l_uid.setUID(_attrName);
                        // When setting the attribute throws, the key is skipped and is also not
                        // written to runtimeEnv, because putDataInEnv comes after it.
                        _instance.setAttributeValue(_context, l_uid, inputs.get(_attrName));
                        putDataInEnv(_attrName, inputs.get(_attrName));
                    }
                    catch (BOException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same copying as putInContext, but onto the object given; setValues uses it before any
        /// executable step has run.
        /// </summary>
        [JavaFlags(4)]
        public void initFirstStepWithInputs(BOObject b_object, Hashtable inputs)
        {
            if (inputs != null)
            {
                Enumeration keys = inputs.keys();
                StringBOuid l_uid = new StringBOuid("XML", "");
                while (keys.hasMoreElements())
                {
                    try
                    {
                        string _attrName = (string)keys.nextElement();
                        l_uid.setUID(_attrName);
                        b_object.setAttributeValue(_context, l_uid, inputs.get(_attrName));
                        putDataInEnv(_attrName, inputs.get(_attrName));
                    }
                    catch (BOException)
                    {
                    }
                }
            }
        }

        [JavaFlags(4)]
        public void updateOutputAttributes(CATXMLNode definition, BOObject _output)
        {
            // Each outelementmap child of the step definition names an output attribute (uidelem)
            // and an alias for it; attributes missing from the output are skipped.
            CATXMLNode[] elements = getElements(definition, "outelementmap");
            if (elements != null)
            {
                int number = elements.Length;
                StringBOuid l_uid = new StringBOuid("XML", "");
                for (int i = 0; i < number; i++)
                {
                    l_uid.setUID(getAttributeValue(elements[i], "uidelem"));
                    try
                    {
                        BOAttributeDefinition a = _output.getAttributeDefinition(l_uid);
                        if (a != null)
                        {
                            ((DefaultBOAttributeDefinition)a).setAlias(getAttributeValue(elements[i], "alias"));
                        }
                    }
                    catch (BOException e)
                    {
                        e.printStackTrace();
                    }
                }
            }
        }

        /// <summary>
        /// Fills p_task's attributes from the inelementmap children of the step definition. Each
        /// mapping is one of three kinds: linkstep "inContext" reads runtimeEnv, any other linkstep
        /// reads a recorded step instance, and no linkstep uses the literal "value" attribute. The
        /// first BOException returns false and leaves the assignments already made in place.
        /// Example: linkstep="inContext" uidstep="amount" uidelem="total" sets total to
        /// runtimeEnv["amount"].
        /// </summary>
        [JavaFlags(4)]
        public bool convertFromMapping(CATXMLNode definition, DefaultBOObject p_task)
        {
            try
            {
                CATXMLNode[] inputs = getElements(definition, "inelementmap");
                java.lang.System.@out.println(">>> _inputs=" + inputs);
                if (inputs != null)
                {
                    int number = inputs.Length;
                    java.lang.System.@out.println(">>> _inputs length=" + number);
                    StringBOuid l_uid = new StringBOuid("XML", "");
                    for (int i = 0; i < number; i++)
                    {
                        string link = getAttributeValue(inputs[i], "linkstep");
                        java.lang.System.@out.println(">>> _input _link=" + link);
                        if (link != null && link.Equals("inContext"))
                        {
                            l_uid.setUID(getAttributeValue(inputs[i], "uidelem"));
                            BOAttributeDefinition a = p_task.getAttributeDefinition(l_uid);
                            // For an attribute typed "BOurl", the environment value is wrapped in
                            // a DefaultBOurl and stored as that object's string form.
                            if (a != null && a.getDataType() != null && a.getDataType().Equals("BOurl"))
                            {
                                // The environment value must be a string here, or the cast throws.
                                DefaultBOurl url = new DefaultBOurl((string)getValue(getAttributeValue(inputs[i], "uidstep")));
                                p_task.setAttributeValue(_context, new StringBOuid("XML", getAttributeValue(inputs[i], "uidelem")), url.ToString());
                            }
                            else
                                p_task.setAttributeValue(_context, new StringBOuid("XML", getAttributeValue(inputs[i], "uidelem")), getValue(getAttributeValue(inputs[i], "uidstep")));
                        }
                        else
                        {
                            if (link != null)
                            {
                                if (_instanceInProcess != null)
                                {
                                    // Any other linkstep names a step instance already run. If
                                    // uidstep is empty or missing, the whole instance is passed
                                    // rather than one of its attributes.
                                    DefaultBOObject _instance = (DefaultBOObject)_instanceInProcess.get(link);
                                    java.lang.System.@out.println(">>> _instanceInProcess.get=" + _instance);
                                    if (_instance != null)
                                    {
                                        // Example: linkstep="S1" uidstep="result" copies attribute
                                        // result of instance S1; an empty uidstep passes S1
                                        // itself.
                                        String uidstep = getAttributeValue(inputs[i], "uidstep");
                                        object value = null;
                                        if (uidstep != null && uidstep.Length != 0)
                                        {
                                            l_uid.setUID(getAttributeValue(inputs[i], "uidstep"));
                                            value = _instance.getAttributeValue(l_uid);
                                        }
                                        else
                                            value = _instance;
                                        java.lang.System.@out.println(">>> _input b_value=" + value);
                                        p_task.setAttributeValue(_context, new StringBOuid("XML", getAttributeValue(inputs[i], "uidelem")), value);
                                    }
                                }
                            }
                            else
                            {
                                // A mapping with neither linkstep nor value leaves the attribute
                                // unchanged.
                                String value = getAttributeValue(inputs[i], "value");
                                if (value != null)
                                    p_task.setAttributeValue(_context, new StringBOuid("XML", getAttributeValue(inputs[i], "uidelem")), value);
                            }
                        }
                    }
                }
            }
            catch (BOException e)
            {
                e.printStackTrace();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Re-runs the step whose instance is registered under _uid and makes it the current step,
        /// so the next runForward continues after it. It returns null when the instance or its step
        /// node is not found.
        /// </summary>
        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public BOResult gotoPreviousStep(BOuid _uid, Hashtable inputs)
        {
            // A nested process on top of the stack handles the request instead.
            if (stack_process.peek() != this)
            {
                java.lang.System.@out.println("^^^^^^^^^^^^^^^gotoPreviousStep stack_process.peek()!=this");
                return ((BOProcess)stack_process.peek()).gotoPreviousStep(_uid, inputs);
            }
            BOResult result = null;
            BOObject obj = (BOObject)_instanceInProcess.get(_uid.getAsString());
            java.lang.System.@out.println("^^^^^^^^^^^^^^^gotoPreviousStep _step (" + _uid.getAsString() + ")=" + obj);
            CATXMLNode _cur = null;
            if (obj == null)
            {
            }
            else
                _cur = getStepByUID(_uid.getAsString());
            if (obj != null && _cur != null)
            {
                java.lang.System.@out.println("^^^^^^^^^^^^^^^gotoPreviousStep setCurrentStep=" + _cur);
                setCurrentStep(_cur);
                try
                {
                    result = executeTask(obj, _cur, inputs);
                }
                catch (BOExecutionException e)
                {
                    // An execution failure becomes a result with status and code -11 carrying the
                    // exception message, instead of propagating.
                    result = new DefaultBOResult(-11, -11, e.getMessage());
                }
            }
            return result;
        }

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public BOResult back()
        {
            /* not for the moment */
            return null;
        }

        public bool isBackSupported()
        {
            /* not for the moment */
            return false;
        }

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public BOResult run(Hashtable inputs)
        {
            // The first run starts the process.
            BOResult result = stack_process == null ? start(inputs) : runForward(inputs);
            // Keeps stepping until a step asks for user input (its outputs are a BOForm), a step
            // fails with status -11, the process ends (2), or no result comes back.
            while (result != null && result.getStatus() != BOResult.ERROR && result.getStatus() != BOResult.FINISH && !(result.getOutputs() is BOForm))
            {
                // The same inputs table goes to every step in the loop, so after the first
                // executable step each pass copies it into the previous step's instance and into
                // runtimeEnv.
                result = runForward(inputs);
            }
            return result;
        }

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public BOResult runForward(Hashtable inputs)
        {
            BOResult result = null;
            BOObject _proc = null;
            java.lang.System.@out.println("^^^^^^^^^^^^^^^DefaultBOProcess runForward (" + getBOName().getName() + ")");
            if (getFather(_context) == null)
                _proc = this;
            else
            {
                _proc = ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, getFather(_context));
                java.lang.System.@out.println("^^^^^^^^^^^^^^^DefaultBOProcess getFather=" + _proc);
            }
            if (stack_process.peek() != this)
            {
                /* on execute le process fille */
                java.lang.System.@out.println("^^^^^^^^^^^^^^^DefaultBOProcess stack_process.peek()!=this");
                result = ((BOProcess)stack_process.peek()).runForward(inputs);
                if (result != null && result.getStatus() == BOResult.FINISH)
                    stack_process.pop();
                else
                    return result;
            }
            // The nested-process handoff comes before this check, so only this process's own steps
            // require a context.
            if (_context == null)
                throw new BOException("Impossible to execute " + bo_name + ". It is a prototype");
            CATXMLNode _previousStep = getCurrentStep();
            java.lang.System.@out.println("^^^^^^^^^^^^^^^DefaultBOProcess _previousStep=" + _previousStep);
            CATXMLNode _next = getNextStep();
            java.lang.System.@out.println("111111111111111111 DefaultBOProcess _next=" + _next);
            return executeNextStep(_previousStep, _next, inputs, _proc);
        }

        /// <summary>
        /// Splits key on dots, trims each token and returns [second + "/" + third, fourth]; the
        /// first token and any after the fourth are ignored. Example: "expr.order.line.qty" gives
        /// ["order/line", "qty"]. StringTokenizer skips empty tokens, and fewer than four tokens
        /// make elementAt throw.
        /// </summary>
        [JavaFlags(4)]
        public string[] decodeExpressionKey(string key)
        {
            java.lang.System.@out.println("decodeExpressionKey [" + key + "]");
            StringTokenizer st = new StringTokenizer(key, ".");
            int maxtoks = 2;
            string[] parsedKey = new string[maxtoks];
            Vector vTokens = new Vector(4);
            while (st.hasMoreTokens())
                vTokens.addElement(st.nextToken().Trim());
            parsedKey[0] = ((string)vTokens.elementAt(1)) + "/" + ((string)vTokens.elementAt(2));
            parsedKey[1] = (string)vTokens.elementAt(3);

            return parsedKey;
        }

        [JavaFlags(4)]
        public bool setValues(BOObject i_object, CATXMLNode _next, Hashtable inputs)
        {
            bool _ok = true;
            if (_instanceInProcess == null)
                _instanceInProcess = new Hashtable();
            _instanceInProcess.put(i_object.getBOuid().getAsString(), i_object);
            if (previousStep != null)
                putInContext(previousStep, inputs);
            else
                initFirstStepWithInputs(i_object, inputs);
            return convertFromMapping(_next, (DefaultBOObject)i_object);
        }

        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
        public override BOResult executeTask(BOObject i_object, CATXMLNode _next, Hashtable inputs)
        {
            BOResult r = null;
            if (setValues(i_object, _next, inputs))
            {
                if (i_object is BOExecutable)
                {
                    r = ((BOExecutable)i_object).execute(_context);
                    java.lang.System.@out.println(">> previousStep=" + i_object.getBOuid().getAsString());
                    // Recorded after execution so the next step's setValues sends the user's
                    // inputs to this instance.
                    previousStep = i_object.getBOuid().getAsString();
                    if (r.getOutputs() != null)
                        updateOutputAttributes(_next, r.getOutputs());
                }
                else
                    r = new DefaultBOResult(i_object);
            }
            return r;
        }

        [JavaFlags(4)]
        public override BOObject analyseException(java.lang.Exception e, BOObject i_object, BOObject current_father)
        {
            BOObject _jobep = null;
            if (e != null)
            {
                int pos = com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName().LastIndexOf('.');
                if (pos != -1)
                {
                    string exeption_name = com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName().Substring(pos + 1);
                    if (i_object is DefaultBOMethod)
                    {
                        CATXMLNode node = ((DefaultBOMethod)i_object).getActionOnException(exeption_name, "1");
                        if (node != null)
                        {
                            string value = getAttributeValue(node, "value");
                            if (value != null && value.Equals("Start"))
                            {
                                String obj_UID = getAttributeValue(node, "ObjectUID");
                                if (obj_UID != null)
                                {
                                    try
                                    {
                                        StringBOuid _uid = new StringBOuid("XML", obj_UID);
                                        BOObject _ref = ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context, _uid, getAttributeValue(node, "ObjectName"), getAttributeValue(node, "ObjectType"), current_father);
                                        _jobep = _ref.newInstance(_context, _uid, getAttributeValue(node, "ObjectName"));
                                    }
                                    catch (BOException)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _jobep;
        }

        [JavaFlags(4)]
        public CATXMLNode getCurrentStep()
        {
            return _step;
        }

        [JavaFlags(4)]
        public void setCurrentStep(CATXMLNode _current)
        {
            _step = _current;
        }

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        [JavaFlags(4)]
        public CATXMLNode getNextStep()
        {
            if (_prototype == null)
                return null;
            CATXMLNode next = getCurrentStep();
            java.lang.System.@out.println("^^^^^^^^^^^^^^^^^getNextStep start="+next);
            // A null current step means start has not run or the walk already ended, so both throw
            // here.
            if (next == null)
                throw new BOException("The process is not started");
            if (next.getTag().Equals("BOProcess"))
            {
                _father = next;
                next = next.getFirstChild();
            }
            else
            {
                Enumeration e = _father.getChildren();
                while (e.hasMoreElements())
                {
                    CATXMLNode n = (CATXMLNode)e.nextElement();
                    if (n == next)
                    {
                        next = e.hasMoreElements() ? (CATXMLNode)e.nextElement() : null;
                        break;
                    }
                }
            }
            java.lang.System.@out.println("^^^^^^^^^^^^^^^^^getNextStep start.getNextSibling="+next);
            bool ok = false;
            while (!ok && next != null)
            {
                ok = true;
            }
            if (!ok)
                next = null;
            setCurrentStep(next);
            return next;
        }
		
		/// <summary>
		/// Performs the same look-ahead as getNextStep without moving the current step and returns
		/// true when no step follows; it still switches _father when the current node is a
		/// BOProcess. A null current step counts as last.
		/// </summary>
		public bool isLastStep ()
		{
			CATXMLNode current = getCurrentStep();
            
            if (current == null)
            	return true;
            
            if(current.getTag().Equals("BOProcess")) {
                _father = current;
                current = current.getFirstChild();
            }
            else {
                Enumeration e = _father.getChildren();
                while (e.hasMoreElements()) {
                    CATXMLNode n = (CATXMLNode)e.nextElement();
                    if (n == current) {
                        current = e.hasMoreElements() ? (CATXMLNode)e.nextElement() : null;
                        break;
                    }
                }
            }

            bool ok = false;
            while (!ok && current != null) {
                ok = true;
            }

            return !ok;
		}

        /// <summary>
        /// Aborts the process.
        /// <br><b>Role:</b>
        /// Abort the process. To be called in case the process execution has stopped
        /// caused by the use of <tt>runForward</tt> and system failed in the medium
        /// of the process in progress.
        /// This method will remove all information sav in the User context
        /// The method also release the BO UID locking previous taken during call of
        /// <tt>newInstance</tt>.
        /// </br>
        /// </summary>
        /// <exception cref="com.quavanex.BOInterfaces.exception.BOException">If problem in clean up operation
        /// </exception>
        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
        public void abort()
        {
            // Only the instance table, the environment and the context are cleared; stack_process,
            // the current step and previousStep keep their values.
            if (_instanceInProcess != null) _instanceInProcess.clear();
            if (runtimeEnv != null) runtimeEnv.clear();
            // at the end, remove all bo linked to its
            if (_context != null) _context.abort();
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
