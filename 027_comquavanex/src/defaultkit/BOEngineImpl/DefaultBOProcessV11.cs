/*
 * Runs a business process described by an XML definition. start checks the caller's inputs against
 * the definition's Inputs arguments, then places the current step on the BPScript node; run and
 * runForward then walk its child steps in order. Sub-processes are pushed on stack_process and
 * driven through the parent until they finish. Values move between steps through the shared user
 * execution context: setValues fills step objects from context or inputs, updateOutputAttributes
 * and executeContextManagement copy results back, and updateContextFromPrevious gathers form
 * outputs. Forms that are shown are recorded in formList so back can re-execute the previous one,
 * and abort clears all run state.
 */
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;
using java.util;

namespace com.quavanex.defaultkit.BOEngineImpl
{

/**   BOProcessV1
 */
public partial class DefaultBOProcessV11
:
DefaultBOObject, BOProcess
{

/**
 * New instance creation
 * @param BOUserExeContext
 * @param BOuid
 * @param name
 * @return new instance
 * @exception BOException
 */
 public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, string name)
 {
  if(BPTrace)showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 newInstance] with uid="+uid+" and name="+name);
  // A null uid gets a freshly generated DefaultBOuid, so every new instance has an identity before
  // it is initialized.
  DefaultBOProcessV11 _instance=null;
  if(uid!=null)
   _instance=new DefaultBOProcessV11(uid,name);
  else
   _instance=new DefaultBOProcessV11(new DefaultBOuid(),name);

  // initInstance returns null when it catches a BOException, and that null is then what
  // newInstance returns.
  BOObject __instance=initInstance(ctx,_instance);
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 newInstance done]");

  return __instance;
 }


/**
 * Definition
 * @param CATXMLNode
 * @exception BOException
 */
 public override void setDescription(CATXMLNode xml_def)
 {
  base.setDescription(xml_def);
   // _father starts as the whole definition node. getNextStep later replaces it with the BPScript
   // node whose children are the steps.
   _father=xml_def;
  // The Inputs arguments are the ones start validates and the Outputs arguments are the ones
  // saveOutputValues collects. Both lists are read from the father prototype, not from the running
  // instance.
  CATXMLNode _inputs=XMLManipulator.getChildNode(getDescription(),"Inputs");
  if(_inputs!=null)
   process_attributes=XMLManipulator.getElements(_inputs,"argument");
  CATXMLNode _outputs=XMLManipulator.getChildNode(getDescription(),"Outputs");
  showTrace("Process _outputsParameters="+_outputs+" on "+getBOName().getName()+" id="+this);
  if(_outputs!=null)
  {
   oProcess_attributes=XMLManipulator.getElements(_outputs,"argument");
   showTrace("Process oProcess_attributes="+oProcess_attributes);
  }
 }



/**
 *
 * Type Initialization
 * Description BOObject
 * @param CATXMLNode
 * @param BOObject
 * @return BOObject
 * @exception BOException
 */
 public DefaultBOProcessV11 initInstance(BOUserExeContext ctx,DefaultBOProcessV11 _instance)
 {
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 initInstance] on "+getBOuid().getAsString()+" with "+_instance.getBOuid().getAsString());
  try
  {
   // With a caller context, the new instance shares this prototype's father and gets a fresh
   // instance number. The cast requires the context to be a DefaultBOUserExeContext. Without one,
   // the prototype's own context is reused and no instance number is assigned.
   if(ctx!=null)
   {
    _instance.setContext(ctx);
    _instance.setFather(ctx,getFather(ctx));
    _instance.instanciate=((DefaultBOUserExeContext)ctx).getNewInstanceNumber(getBOuid(),getFather(ctx));       
   }
   else
   {
    _instance.setContext(_context);
    _instance.setFather(_context,getFather(_context));
   }
   showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 initInstance done]");
   return _instance;
  }
  catch (BOException e)
  {
   // The error is only printed, and the method returns null instead of propagating it.
   e.printStackTrace();
  }
  return null;
 }

/**
 * Start the generic process
 * @param Hashtable inputs
 * @return BOResult
 * @exception BOException
 */
 public BOResult start(Hashtable inputs)
 {
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 start] stating process with uid="+getBOuid().getAsString()+" and name="+getBOName().getName());
  // The stack always has this process at the bottom; its top is whichever process or sub-process
  // currently receives run, runForward and gotoPreviousStep calls.
  stack_process=new Stack();
  stack_process.push(this);
  // The father reference resolves to the process definition holding the declared Inputs arguments
  // and the Implemented script. If it cannot be resolved, a "Reference is null" BOException is
  // thrown.
  DefaultBOProcessV11 _p=(DefaultBOProcessV11)ProcessManager.getProcessManager().getProcessObjectSource().deref(_context,getFather(_context));
  if(_p!=null)
  {
   if(_p.process_attributes!=null && _p.process_attributes.Length>0)
   {
    if( inputs==null)
     throw new BOException("Missing parameters to start the process ("+bo_name+")");
    // Example: with argument uid="amount" mandatory="true", inputs lacking "amount" throws. A
    // missing optional argument is skipped. A present value is stored as this process's attribute
    // "amount".
    int l=_p.process_attributes.Length;
    for(int i=0;i<l;i=i+1)
    {
     CATXMLNode child=_p.process_attributes[i];
     string uid=XMLManipulator.getAttributeValue(child,"uid");
     object attribut=inputs.get(uid);
     string mandatory=XMLManipulator.getAttributeValue(child,"mandatory");
     if(attribut==null)
     {
      if(mandatory!=null && mandatory.Equals("true"))
                        throw new BOException("Missing parameter ("+uid+") to start the process ("+bo_name+")");
     }
     else
      setAttributeValue(_context,new StringBOuid(null,uid),attribut);
    }
   }
   // The BPScript node under Implemented becomes the current step; getNextStep treats that tag as
   // the container whose first child is the first real step.
   CATXMLNode _implemented=XMLManipulator.getChildNode(_p.getDescription(),"Implemented");
   if(_implemented!=null)
   {
    CATXMLNode _step=XMLManipulator.getChildNode(_implemented,"BPScript");
    setCurrentStep(_step);
    // Setting the flag before running means later run calls go straight to runForward instead of
    // restarting and revalidating inputs.
    initializeProcess=true;
    BOResult _r=runForward(inputs);
    showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 start done]");
    return _r;
   }
   else
    throw new BOException("Missing Implemented node");
  }
  else
   throw new BOException("Reference is null");
 }

 /// <summary>
 /// Each outelementmap names an attribute of the executed object (IdinComponent) and a context key
 /// (IdinContext). The attribute's value is copied into the context, or into the context basket
 /// when the key is "ctx.InBasket".
 /// </summary>
 public void updateOutputAttributes(CATXMLNode definition,BOObject _output)
 {
  CATXMLNode[] _xml_atts=XMLManipulator.getElements(definition,"outelementmap");
  if(_xml_atts!=null)
  {
   int l=_xml_atts.Length;
   StringBOuid _uid=new StringBOuid("XML","");
   for(int i=0;i<l;i=i+1)
   {
    _uid.setUID(XMLManipulator.getAttributeValue(_xml_atts[i],"IdinComponent"));
    try
    {
     string _value=XMLManipulator.getAttributeValue(_xml_atts[i],"IdinContext");
     object _att_value=_output.getAttributeValue(_uid);
     
     if("ctx.InBasket".Equals(_value))
     {
      showTrace("#DefaultBOProcessV11#     [updateOutputAttributes] put in Basket");
      // An array basket element contributes each of its entries separately. A single basket
      // element is added as is, and any other value type is ignored for the basket.
      if(_att_value is BOarrayBasketElement)
      {
       if(BPTrace)showTrace("#DefaultBOProcessV11#     $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ BOarrayBasketElement");
       BOarrayBasketElement _baske=(BOarrayBasketElement)_att_value;
       if(BPTrace)showTrace("#DefaultBOProcessV11#     $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ size BOarrayBasketElement="+_baske.size());
       for(int j=0;j<_baske.size();j++)
        _context.getBOBasket().putElement(_baske.getBasketElement(j));
      }
      else
      if(_att_value is BOBasketElement)
       _context.getBOBasket().putElement((BOBasketElement)_att_value);
     }
     else
     {
      if(BPTrace)showTrace("#DefaultBOProcessV11#     [updateOutputAttributes] in context"+_value+" "+_att_value);
      // Null attribute values are not written, so an existing context entry under that key is
      // kept.
      if(_att_value!=null)
       _context.putValue(_value, _att_value);
     }
    }
    catch (BOException e)
    {
     // A failure on one mapping is printed and the loop continues with the remaining mappings.
     e.printStackTrace();
    }
   }
  }
 }
 /**
 * Request the previous step
 * @param Hashtable inputs
 * @return BOResult
 * @exception BOException
 */
 public BOResult gotoPreviousStep(BOuid _uid,Hashtable inputs)
 {
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 gotoPreviousStep] on uid="+getBOuid().getAsString());
  // stack_process is created by start, so this needs a started process. While a sub-process is on
  // top, the request is forwarded to it rather than handled here.
  if(stack_process.peek()!=this)
  {
   showTrace("#DefaultBOProcessV11#     gotoPreviousStep stack_process.peek()!=this");
   BOResult _r=((BOProcess)stack_process.peek()).gotoPreviousStep(_uid,inputs);
   showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 gotoPreviousStep done]");
   return _r;
  }
  showTrace("#DefaultBOProcessV11#     this = "+getBOuid().getAsString());
  CATXMLNode _s=getCurrentStep();
  BOResult _result=null;
  // Objects are found through the registry filled by setValues, keyed by uid string. An unknown
  // uid or a step that cannot be found leaves the result null.
  BOObject _instanceAlloc=(BOObject)_instanceInProcess.get(_uid.getAsString());
  showTrace("#DefaultBOProcessV11#     gotoPreviousStep _step ("+_uid.getAsString()+")="+_instanceAlloc);
  CATXMLNode _step=null;
  if(_instanceAlloc!=null)
   _step=getStepByUID(_uid.getAsString());
  if(_instanceAlloc!=null && _step!=null)
  {
   showTrace("#DefaultBOProcessV11#     gotoPreviousStep setCurrentStep="+_step);
   setCurrentStep(_step);
   try
   {
    _result=executeTask(null,_instanceAlloc,_step,inputs);
   }
   catch(BOExecutionException toe)
   {
    // An execution failure becomes an error result with codes -11 instead of an exception.
    _result=new DefaultBOResult(-11,-11,toe.getMessage());
   }
  }
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 gotoPreviousStep done]");
  return _result;
 }

 /**
 * BackOffice pseudo back
 *
 */
 public BOResult back()
 {
  BOResult _r=null;
  if(formList!=null)
  {
   if(BPTrace)showTrace("#DefaultBOProcessV11#  formList.length="+formList.Length);
   BOuid _uid=null;
   // Example: formList [A,B,C] targets B and is cut to [A]; re-executing form B appends it again,
   // giving [A,B]. With a single entry [A], A is targeted and the list is emptied before A is
   // re-appended.
   if(formList.Length==1)
    _uid=    formList[0];//Revenir sur la premiere vuv
   else
    _uid=   formList[   formList.Length-2   ];
    if(BPTrace)showTrace("#DefaultBOProcessV11#  formUID="+_uid);
   if(_uid!=null)
   {
    // Max keeps the new length at zero when only one form was recorded.
    int _length=System.Math.Max(formList.Length-2,0);
    BOuid[] _array=new BOuid[_length];
    java.lang.System.arraycopy(formList,0,_array,0,_length);
    formList=_array;
    if(BPTrace)showTrace("Back FormList size="+formList.Length);
    // No inputs are passed, so the form is refilled only from literal values and the context.
    _r= gotoPreviousStep(_uid,null);
   }
  }
  return _r;
 }

/**
* BackOffice pseudo back supported
* @return true if the process supports back else false.
 */
 public bool isBackSupported()
 {
  if(BPTrace)showTrace("#DefaultBOProcessV11# formList="+formList);
  // At least two recorded forms are needed, because back returns to the second-to-last one.
  if(formList != null && formList.Length >1)
   return true;
  else
   return false;
 }

/**
 * Request the next step
 * Start if not already
 * @param Hashtable inputs
 * @return BOResult
 * @exception BOException
 */
 public BOResult run(Hashtable inputs)
 {
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 run] on uid="+getBOuid().getAsString()+" name="+getBOName().getName());
  BOResult _r=null;
  // The first call starts the process (validating inputs). Later calls only advance from the
  // current step.
  if(!initializeProcess)
   _r=start(inputs);
  else
   _r=runForward(inputs);
  // Steps keep running inside one call until the process finishes, reports an error, or produces a
  // form that needs the user. A null result also stops the loop.
  while(_r!=null && _r.getStatus()!=BOResult.ERROR && _r.getStatus()!=BOResult.FINISH && !(_r.getOutputs() is BOForm))
  {
   _r=runForward(inputs);
   if(_r!=null)showTrace("#DefaultBOProcessV11# SGS    [STEP ProcessV11 _result.getStatus()]="+_r.getStatus());
  }
  // Declared outputs are captured only on normal completion, so getOutputValues stays null after
  // an error or while a form is pending.
  if(_r!=null && _r.getStatus()==BOResult.FINISH)
   saveOutputValues();
  showTrace("#DefaultBOProcessV11# SGS    [STEP ProcessV11 run done]");
  return _r;
 }

 public BOResult runForward(Hashtable inputs)
 {
  BOResult _r=null;
  BOObject _father=null;
  // A process without a father is its own father object for executeNextStep; otherwise the father
  // is resolved through the process manager.
  if(getFather(_context)==null)
   _father=this;
  else
   _father=ProcessManager.getProcessManager().getProcessObjectSource().deref(_context,getFather(_context));
  // A running sub-process gets the call first. An unfinished result is returned as is.
  if(stack_process.peek()!=this)
  {
   _r=((BOProcess)stack_process.peek()).run(inputs);
   if(_r!=null && _r.getStatus()==BOResult.FINISH)
   {
    // The previous process must be refreshed before the process is removed
    BOProcess _p=(BOProcess)stack_process.peek();
    // The string constructor yields true only for "true" (ignoring case); a missing attribute
    // gives false.
    java.lang.Boolean _boolean=new java.lang.Boolean((string)
          _p.getAttributeValue(new StringBOuid("XML","_updatePreviousProcess")));
    // The attribute is read before popping because it belongs to the finished sub-process.
    stack_process.pop();
    if(_boolean.booleanValue())
    {
     if(_previousInstance!=null)
     {
      // getPreviousStep returns the current step, which is the step that launched the sub-process;
      // it is re-executed with the last executed object so the parent shows refreshed data.
      CATXMLNode _current=getPreviousStep();
      if(_current!=null && _previousInstance!=null)
      {
       setCurrentStep(_current);
       BOResult _r2=executeTask(null,_previousInstance,_current,inputs);
       return _r2;
      }
      else
       throw new BOException("Impossible to refresh ther father proces step 2("+_current+")");
     }
     else
       throw new BOException("Impossible to refresh ther father proces step 1("+_previousInstance+")");
    }
   }
   else
    return _r;
  }
  // Reached when this process is on top, or when a finished sub-process was popped without a
  // refresh; in the latter case the parent advances in the same call.
  if(_context==null)
   throw new BOException("Impossible to execute "+bo_name+". It is a prototype");
  StringBOuid _b_uid=null;
  // An "_addInProcess" input requests a sub-process; the value must be a StringBOuid or the cast
  // fails.
  if(inputs!=null)
   _b_uid=(StringBOuid)inputs.get("_addInProcess");
  if(_b_uid!=null)
  {
   // The key is removed before the nested run so the sub-process does not see the request again.
   inputs.remove("_addInProcess");
   BOResult _result=startNewProcess(_b_uid,null,getCurrentStep(),null,inputs,null);
   return _result;
  }
   // update process in context
  CATXMLNode _s=getCurrentStep();
  CATXMLNode _c=null;
  // With no current step, no next step is computed and executeNextStep receives nulls for both.
  if(_s!=null)
   _c=getNextStep();

  return executeNextStep(_s,_c,inputs,_father);
 }



//allocate a new processV1, put the objects in context
    private BOObject _previousInstance=null;
    /// <summary>
    /// Creates and runs a sub-process: it copies form outputs into the context, instantiates the
    /// referenced process, feeds it through the _next step's inelementmap entries, then pushes it
    /// so runForward forwards to it.
    /// </summary>
    public override BOResult startNewProcess(BOuid p_uuid,string elt_name,CATXMLNode _previousStep,
                    CATXMLNode _next,Hashtable inputs,BOObject _link)
    {
     showTrace("#DefaultBOProcessV11#     startNewProcess "+p_uuid.getAsString()+"  "+elt_name);
     updateContextFromPrevious(_previousStep,inputs);
     BOObject _proto=(BOProcess)ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context,p_uuid,elt_name,"BOProcess",_link);
     BOProcess _instance=(BOProcess)_proto.newInstance(_context,p_uuid,elt_name);
     // setValues also records the new instance in _instanceInProcess, even when it fails.
     if(setValues(_instance,_next,inputs))
     {
      stack_process.push(_instance);
      if(_instance is DefaultBOProcessV11)
       ((DefaultBOProcessV11)_instance).previousProcessInstance=this;
      // The sub-process is registered under the same host as this process only when this process
      // has one.
      BOuid _host_uid=ProcessRegister.getProcessRegister().getRegisterHost(getBOuid());
      showTrace("#DefaultBOProcessV11#     host "+_host_uid);
      if(_host_uid!=null)
       ProcessRegister.getProcessRegister().registerProcess(_instance,_host_uid);
     
      // run is called on this process; since the sub-process is now on top, runForward forwards to
      // it, and its first run call starts it.
      return   run(inputs);
     }
     else
     {
      // On mapping failure the instance is not pushed and an error result with codes -11 is
      // returned.
      return new DefaultBOResult(-11,-11,"Initialization error on "+_instance.getBOName());
     }
    }


/**
 * Context manager : Input and Output
 * @param
 * @exception BOException
 *
 */
 public override BOResult executeContextManagement(CATXMLNode _next)
 {
  if(BPTrace)showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement");
  BOResult _result=null;
  CATXMLNode[] _xml_atts=XMLManipulator.getElements(_next,"SetInContext");
  if(BPTrace)showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement InContext="+_xml_atts+" on "+getBOuid());
  StringBOuid _uid=new StringBOuid("XML","");
  // SetOutContext entries are only considered when the step has no SetInContext entries; a step
  // with neither returns success.
  if(_xml_atts!=null && _xml_atts.Length>0)
  {
   if(BPTrace)showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement In Length="+_xml_atts.Length);
   try
   {
    for(int i=0;i<_xml_atts.Length;i=i+1)
    {
     string _idincomponent=XMLManipulator.getAttributeValue(_xml_atts[i],"IdinComponent");
     // An entry without IdinComponent stores its literal "value" under IdinContext, and is skipped
     // when that value is absent too.
     if(_idincomponent==null)
     {
      string _syntax=XMLManipulator.getAttributeValue(_xml_atts[i],"value");
      if(_syntax!=null)
       _context.putValue(XMLManipulator.getAttributeValue(_xml_atts[i],"IdinContext"), _syntax);
      continue;
     }
     int p=0;
     if(_idincomponent!=null)
     {
      // Only the part after the last dot names the attribute; for example "order.amount" reads
      // attribute "amount" of this process.
      p=_idincomponent.LastIndexOf('.');
      if(p != -1)
       _uid.setUID(_idincomponent.Substring(p+1));
      else
       _uid.setUID(_idincomponent);
     }
     else
      _uid.setUID(_idincomponent);
     object _value=getAttributeValue(_uid);
     if(BPTrace)showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement UID="+XMLManipulator.getAttributeValue(_xml_atts[i],"IdinContext")+" value="+_value);
     if(_value!=null)
      _context.putValue(XMLManipulator.getAttributeValue(_xml_atts[i],"IdinContext"), _value);
    }
    _result=new DefaultBOResult(1,1,"Context initialized");
   }
   catch(BOException e)
   {
    // Any BOException stops the remaining entries and becomes an error result carrying the
    // exception's error code.
    _result=new DefaultBOResult(-11,e.getErrorCode(),e.getMessage());
   }
  }
  else
  {
   CATXMLNode[] _xml_atts2=XMLManipulator.getElements(_next,"SetOutContext");
   if(BPTrace)showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement OutContext="+_xml_atts2);
   if(_xml_atts2!=null && _xml_atts2.Length>0)
   {
    try
    {
     for(int i=0;i<_xml_atts2.Length;i=i+1)
     {
      object _value=null;
      string _syntax=XMLManipulator.getAttributeValue(_xml_atts2[i],"IdinContext");
      // The context value under IdinContext is used, or the literal "value" when IdinContext is
      // absent. Null values are skipped.
      if(_syntax==null)
       _value=XMLManipulator.getAttributeValue(_xml_atts2[i],"value");
      else
       _value=_context.getValue(_syntax);
      if(_value!=null)
      {
       string _uid_string=XMLManipulator.getAttributeValue(_xml_atts2[i],"IdinComponent");
       // IdinComponent must be present here; it is shortened after the last dot just as for
       // SetInContext.
       int p=_uid_string.LastIndexOf('.');
       if(p != -1)
        _uid.setUID(_uid_string.Substring(p+1));
       else
        _uid.setUID(_uid_string);
       if(BPTrace)showTrace("#DefaultBOProcessV11#     ^^^^^^^^^^^^^^^^Method executeContextManagement setAttributeValue="+_uid);
       setAttributeValue(_context,_uid,_value);
      }

     }
     _result=new DefaultBOResult(1,1,"Context initialized");
    }
    catch(BOException e)
    {
     _result=new DefaultBOResult(-11,e.getErrorCode(),e.getMessage());
    }
   }
   else
    _result=new DefaultBOResult(1,1,"Context initialized");
  }
  return _result;
 }


 /**
 * Context manager : Input and Output
 * @param
 * @exception BOException
 *
 */
 public string[] decodeExpressionKey(string key)
 {
  showTrace("#DefaultBOProcessV11#     decodeExpressionKey ["+key+"]");
  // Example: "a.b.c.d.e" gives ["b/c", "d.e"]. The first token is dropped, and at least four
  // tokens are required or elementAt throws.
  StringTokenizer st=new StringTokenizer(key,".");
  string[] _key_tab =new string[2];
  int k=0,j=0;
  Vector v=new Vector();
  while(st.hasMoreTokens())
   v.addElement(st.nextToken().Trim());
   _key_tab[0]=(string)(v.elementAt(1))+"/"+(string)(v.elementAt(2));
   _key_tab[1]=(string)(v.elementAt(3));

   for(int i=4;i<v.size();i++)
    _key_tab[1]=_key_tab[1]+"."+(string)(v.elementAt(i));

  return _key_tab;
 }

 /**
 * Context management
 * Initialize objects attributes
 *
 */
 public override void updateContextFromPrevious(CATXMLNode _previous, Hashtable inputs)
 {
  // Only runs after a form was the last executed object; otherwise the context is left untouched.
  if(_previousInstance is BOForm)
  {
   CATXMLNode[] _out_map=XMLManipulator.getElements(_previous,"outelementmap");
   // For a BOProcessIF step, the mappings come from the BOProcessStep inside its Sequence, when
   // that exists.
   if(_previous.getTag().Equals("BOProcessIF"))
   {
    CATXMLNode _seq=getChildNode(_previous,"Sequence");
    if(_seq!=null)
    {
     CATXMLNode _stp=getChildNode(_seq,"BOProcessStep");
     _out_map=XMLManipulator.getElements(_stp,"outelementmap");
    }
   }
   showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> outMap="+_out_map);
   if(_out_map!=null)
    showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> outMap size="+_out_map.Length);
   for(int i=0;_out_map!=null && i<_out_map.Length;i=i+1)
   {
    string _context_uid=XMLManipulator.getAttributeValue(_out_map[i],"IdinComponent");
    if(BPTrace)showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> IdInComponent="+_context_uid);
    object _object_value=null;
    // An entry without IdinComponent uses its literal value. Otherwise the caller's inputs are
    // checked first.
    if(_context_uid==null)
     _object_value=XMLManipulator.getAttributeValue(_out_map[i],"value");
    else if(inputs!=null)
     _object_value=inputs.get(_context_uid);
     if(BPTrace)showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious----> ValueInContext="+_object_value);

    if(_object_value!=null)
    {
     showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious---->  put in context "+XMLManipulator.getAttributeValue(_out_map[i],"IdinContext")+"="+_object_value);
     _context.putValue(XMLManipulator.getAttributeValue(_out_map[i],"IdinContext"),_object_value);
    }
    else
    {
     // When the inputs do not supply the value, the form's own attribute is read instead; an
     // undefined attribute is only traced.
     if(_previousInstance!=null)
     {
      try
      {
       if(BPTrace)showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious---->  getAttributeValue "+_context_uid+" on "+_previousInstance);
       _object_value=_previousInstance.getAttributeValue(new StringBOuid("XML",_context_uid));
       if(BPTrace)showTrace("#DefaultBOProcessV11#     ---------------------------updateContextFromPrevious---->  on "+_previousInstance+" value="+_object_value);
       if(_object_value!=null)
        _context.putValue(XMLManipulator.getAttributeValue(_out_map[i],"IdinContext"),_object_value);
      }
      catch(BOException)
      {
       showTrace("Attribute ["+_context_uid+"] not defined");
      }
     }
    }
   }
  }
 }

/**
 * Process manager
 * Initialize objects attributes
 * @param CATXMLNode
 * @param BOObject
 * @return void
 * @exception BOException
 *
 */
 public bool setValues(BOObject i_object,CATXMLNode xml_desc_step,Hashtable inputs)
 {
  if(_instanceInProcess==null)
   _instanceInProcess=new Hashtable();
  // Registering before mapping lets gotoPreviousStep find this object by uid later. An object with
  // the same uid replaces the earlier entry.
  _instanceInProcess.put(i_object.getBOuid().getAsString(),i_object);
  CATXMLNode[] _xml_atts=null;
  if(xml_desc_step!=null)
   _xml_atts=XMLManipulator.getElements(xml_desc_step,"inelementmap");
  bool _result=true;
  try
  {
   if(_xml_atts!=null)
   {
    int l=_xml_atts.Length;
    StringBOuid _uid=new StringBOuid("XML","");
    for(int i=0;i<l;i=i+1)
    {
     // Value source priority: literal "value" when IdinContext is absent, the whole basket for
     // "ctx.InBasket", then the context value, then the inputs entry (possibly null). With no
     // inputs, nothing is set.
     _uid.setUID(XMLManipulator.getAttributeValue(_xml_atts[i],"IdinComponent"));
     string _context_uid=XMLManipulator.getAttributeValue(_xml_atts[i],"IdinContext");
     if(_context_uid==null)
     {
      showTrace("#DefaultBOProcessV11#     [Process V11 setValues] "+_uid+" value="+XMLManipulator.getAttributeValue(_xml_atts[i],"value"));
      i_object.setAttributeValue(_context,_uid,XMLManipulator.getAttributeValue(_xml_atts[i],"value"));
     }
     else
     if(_context_uid.Equals("ctx.InBasket"))
     {
      showTrace("#DefaultBOProcessV11#     [Process V11 setValues] "+_context_uid+" value=BOBasket");
      i_object.setAttributeValue(_context,_uid,_context.getBOBasket());
     }
     else
     if(_context.getValue(_context_uid)!=null)
     {
      showTrace("#DefaultBOProcessV11#     [Process V11 setValues]  "+_context_uid+" value="+_context.getValue(_context_uid));
      i_object.setAttributeValue(_context,_uid,_context.getValue(_context_uid));
     }
     else
     if(inputs!=null)
     {
      showTrace("#DefaultBOProcessV11#     [Process V11 setValues] from inputs "+_context_uid+" value="+inputs.get(_context_uid));
      i_object.setAttributeValue(_context,_uid,inputs.get(_context_uid));
     }
     else
      showTrace("#DefaultBOProcessV11#     [Process V11 setValues] "+_context_uid+" value=null");
    }
   }
  }
  catch(BOException)
  {
   // The first BOException abandons the remaining mappings and reports failure; an empty or
   // missing mapping list counts as success.
   _result=false;
  }
  return _result;
 }

 /**
 * Process manager
 * Initialize step attributes
 * Execute step
 * Manage impact during execution
 * @param CATXMLNode
 * @param BOObject
 * @return Boolean
 * @exception BOException
 *
 */
 public override BOResult executeTask(CATXMLNode _previous,BOObject i_object,CATXMLNode _next,Hashtable inputs)
 {
  showTrace("#DefaultBOProcessV11#     executeTask : "+i_object.getBOuid().getAsString()+"  "+i_object.getBOName().getName());
  BOResult _result=null;
  // When setValues fails, no execution happens and the result stays null.
  if(setValues(i_object,_next,inputs))
  {
   if(i_object is BOExecutable)
   {
    _result=((BOExecutable)i_object).execute(_context);
    // Remembering the executed object lets updateContextFromPrevious and the sub-process refresh
    // in runForward read it later.
    _previousInstance=i_object;
    if(_result.getOutputs()!=null && i_object is BOMethod)
      updateOutputAttributes(_next,_result.getOutputs());
   }
   else
    _result=new DefaultBOResult(i_object);

  }
  // Forms are appended whether or not their values were set, growing formList by one copied array
  // each time.
  if(i_object is BOForm)
  {
   if(formList==null)
   {
    formList=new BOuid[1];
   }
   else
   {
    BOuid[] _a=new BOuid[formList.Length+1];
    java.lang.System.arraycopy(formList,0,_a,0,formList.Length);
    formList=_a;
   }
   formList[formList.Length-1]=i_object.getBOuid();
   for(int i=0;i<formList.Length;i=i+1)
    showTrace("#DefaultBOProcessV11# in FormList["+i+"]="+formList[i]);
  }
  return _result;
 }


// ***************************************************
// * This method is called when an Exception occur    *
// * Create an instance of the _action_on_exception   *
// * and returne it.                                  *
// ***************************************************

 public override BOObject analyseException(java.lang.Exception e, BOObject i_object,BOObject current_father)
 {
  BOObject _object=null;
  if(e!=null)
  {
   // Only the simple class name is used as the lookup key; for example "java.io.IOException"
   // becomes "IOException". Actions are looked up only for DefaultBOMethod objects.
   int _pos = com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName().LastIndexOf(".");
   if(_pos != -1)
   {
    string key=com.ms.vjsharp.lang.ObjectImpl.getClass(e).getName().Substring(_pos+1);
    if(i_object is DefaultBOMethod)
    {
     CATXMLNode _node=((DefaultBOMethod)i_object).getActionOnException(key,"1");
     if(_node!=null)
     {
      string _value=getAttributeValue(_node,"value");
      // Only a "Start" action with an ObjectUID creates a new object, placed under current_father.
      // Any BOException leaves the result null.
      if(_value!=null && _value.Equals("Start"))
      {
       string _uid=getAttributeValue(_node,"ObjectUID");
       if(_uid!=null)
       {
        try
        {
         StringBOuid _p_uid=new StringBOuid("XML",_uid);
         BOObject _e=ProcessManager.getProcessManager().getProcessObjectSource().newRef(_context,_p_uid,getAttributeValue(_node,"ObjectName"),getAttributeValue(_node,"ObjectType"),current_father);
         _object=_e.newInstance(_context,_p_uid,getAttributeValue(_node,"ObjectName"));
        }
        catch(BOException)
        {}
       }
      }
     }
    }
   }
  }
  return _object;
 }



// ***********************************************
// GENERIC METHODS
// ***********************************************
 public CATXMLNode getCurrentStep()
 {
  return _step;
 }

 public void setCurrentStep(CATXMLNode _current)
 {
  _step=_current;
 }

 /// <summary>
 /// Both paths return the current step unchanged; a null current step is not allowed because its
 /// tag is read.
 /// </summary>
 public CATXMLNode getPreviousStep()
 {
  CATXMLNode _s=getCurrentStep();
  if(_s.getTag().Equals("BPScript"))
   return _s;

  bool hc=false;
  while(!hc && _s!=null)
  {
   hc=true;
  }
  return _s;
 }

 /// <summary>
 /// Steps are siblings under _father, compared by reference. Example: BPScript with children
 /// [S1,S2] gives S1, then S2, then null. The result also becomes the current step.
 /// </summary>
 public CATXMLNode getNextStep()
 {
  CATXMLNode _s=getCurrentStep();
  showTrace("#DefaultBOProcessV11#     getNextStep start="+_s);
  if(_s==null)
   throw new BOException("The process is not started");
  if(_s.getTag().Equals("BPScript"))
  {
   _father=_s;
   _s=_s.getFirstChild();
  }
  else
  {
   Enumeration e=_father.getChildren();
   CATXMLNode child=null;
   while(e.hasMoreElements())
   {
    CATXMLNode node=(CATXMLNode)e.nextElement();
    if(node==_s)
    {
     if(e.hasMoreElements())
      child=(CATXMLNode)e.nextElement();
     break;
    }
   }
   _s=child;
  }

  bool hc=false;
  while(!hc && _s!=null)
  {
   hc=true;
  }
  if(!hc)
   _s=null;

  setCurrentStep(_s);
  return _s;
 }

 /// <summary>
 /// Checks for a following sibling without moving the current step; no current step counts as last.
 /// </summary>
 public bool isLastStep()
 {
  CATXMLNode _s=getCurrentStep();
  if(_s==null)
     return true;
  if(_s.getTag().Equals("BOProcess"))
   _s=_s.getFirstChild();
  else
  {
   Enumeration e=_father.getChildren();
   CATXMLNode child=null;
   while(e.hasMoreElements())
   {
    CATXMLNode node=(CATXMLNode)e.nextElement();
    if(node==_s)
    {
     if(e.hasMoreElements())
      child=(CATXMLNode)e.nextElement();
     break;
    }
   }
   _s=child;
  }
  bool hc=false;
  while(!hc && _s!=null)
  {
   hc=true;
  }
 return !hc;
 }

 /******************************************/
 /* The process must destroy all allocated */
 /* context objects.                       */
 /******************************************/
 public void abort()
 {
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 abort]");
  garbageDatas();
  showTrace("#DefaultBOProcessV11#     [STEP ProcessV11 abort done]");
 }

 /// <summary>
 /// Empties the object registry, runtime environment, context and process stack, and drops the form
 /// history and the argument lists.
 /// </summary>
 private void garbageDatas()
 {
  showTrace("Garbage Datas");
  if(_instanceInProcess!=null)
  {
   showTrace("Garbage _instanceInProcess before "+_instanceInProcess.size());
   _instanceInProcess.clear();
   showTrace("Garbage _instanceInProcess after "+_instanceInProcess.size());
  }
  if(runtimeEnv!=null)
   runtimeEnv.clear();
  if(_context!=null)
   _context.abort();
  if(stack_process!=null)
   stack_process.removeAllElements();
  formList=null;
  _previousInstance=null;
  process_attributes=null;
  oProcess_attributes=null;
 }

 /*********************/
 /* Outputs returned  */
 /*********************/
 private Hashtable _outputsdatas=null;
 /// <summary>
 /// Null until a run finishes normally and saveOutputValues fills it.
 /// </summary>
 public Hashtable getOutputValues()
 {
  return _outputsdatas;
 }
 /// <summary>
 /// Output argument names come from the father definition, while values are read from this
 /// process's attributes; null values are left out of the table.
 /// </summary>
 private void saveOutputValues()
 {
  try
  {
   DefaultBOProcessV11 _p=(DefaultBOProcessV11)ProcessManager.getProcessManager().getProcessObjectSource().deref(_context,getFather(_context));
   showTrace("#DefaultBOProcessV11# getOutputValues="+_p.oProcess_attributes);
   if(_p.oProcess_attributes!=null)
   {
    int l=_p.oProcess_attributes.Length;
    showTrace("#DefaultBOProcessV11# output length="+l);
    _outputsdatas=new Hashtable(l);
    for(int i=0;i<l;i=i+1)
    {
     string uid=XMLManipulator.getAttributeValue(_p.oProcess_attributes[i],"uid");
     object _attr=getAttributeValue(new StringBOuid(null,uid));
     if(BPTrace)showTrace("#DefaultBOProcessV11#\t\toutput["+uid+"]="+_attr);
     if(_attr!=null)
      _outputsdatas.put(uid,_attr);
    }
   }
  }
  catch(BOException e)
  {
   e.printStackTrace();
  }

 }

 // ******************
 // User context
 // ******************
 public BOUserExeContext getUserExeContext()
 {
  // Throws instead of returning null so callers never receive a missing context.
  if(_context==null)
   throw new BOException("User execute context is null");
  return _context;
 }

 public override void setContext(BOUserExeContext ctx)
 {
  _context=ctx;
 }


 /// <summary>
 /// Current XML step node; null until start runs.
 /// </summary>
 public CATXMLNode _step;
 /// <summary>
 /// Parent node whose children are the steps walked by getNextStep and isLastStep.
 /// </summary>
 public CATXMLNode _father;
 /// <summary>
 /// Process stack with this process at the bottom and the process currently receiving calls on top.
 /// </summary>
 public Stack stack_process;
 public Hashtable runtimeEnv;

 /// <summary>
 /// Uids of forms shown in order, used by back and isBackSupported.
 /// </summary>
 private BOuid[] formList;
 /// <summary>
 /// Objects used by this process, keyed by uid string, filled by setValues.
 /// </summary>
 public Hashtable _instanceInProcess;

public CATXMLNode[] process_attributes;
public CATXMLNode[] oProcess_attributes;
/// <summary>
/// Set by the parent that launched this instance as a sub-process.
/// </summary>
public BOProcess previousProcessInstance;
/// <summary>
/// Set by start so that run calls runForward instead of start.
/// </summary>
private bool initializeProcess;
private bool BPTrace;

public DefaultBOProcessV11(BOuid b_uid,string b_name)
 : base(b_uid,b_name)
{
 _step=null;
 _father=null;
 stack_process=null;
 runtimeEnv=null;

 formList=null;
 _instanceInProcess=null;
 process_attributes=null;
 oProcess_attributes=null;
 previousProcessInstance=null;
 _previousInstance=null;
 initializeProcess=false;
 BPTrace=false;
 _outputsdatas=null;
 // BPTrace starts false. The system property is consulted only when its value is "true" ignoring
 // case.
 string propBP=java.lang.System.getProperty("BPTrace");
 if(propBP!=null && propBP.ToLower().Equals("true"))
  BPTrace=java.lang.Boolean.getBoolean(propBP);

}

 /*******************/
 /*    SYSTEM       */
 /*******************/
 private void showTrace(string traceMessage)
 {
  // Each trace is wrapped in start and end lines carrying this process's uid and name.
  if(BPTrace)
  {
   java.lang.System.@out.println("[Start] #DefaultBOProcessV11# ID="+getBOuid()+" NAME="+getBOName());
   java.lang.System.@out.println(traceMessage);
   java.lang.System.@out.println("[END] #DefaultBOProcessV11#");
  }
 }
}
}
