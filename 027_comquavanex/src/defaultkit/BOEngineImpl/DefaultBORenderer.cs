//Creation date: 28/02/2002
using System;
using StringBuffer = java.lang.StringBuffer;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.exception;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/**
	 * Default BO Renderer.
	 * This object gives a representation of a BOObject. It is used to communicate between client and server.
	 * @version 1.0
	 */
	public class DefaultBORenderer : BORenderer
	{
	  //Private attributes
	  private BOObject bo_object=null;


	  public DefaultBORenderer()
	  {
	    bo_object=null;
	  }

	  /**
	   * Set the BO Object
	   * @param _object the new BOObject
	   * @version 1.0
	   */
	  public virtual void setBOObject(BOObject _object)
	  {
	    bo_object=_object;
	  }

	  /**
	   * Return an attribute value from a UID
	   * @param uuid the unique BO UID
	   * @return the value of the attribute
	   * @version 1.0
	   */
	  public virtual Object getAttributeValue(BOuid uuid )
	  {
	    // Without an object set by setBOObject, there is nothing to read, so this throws instead
	    // of returning null.
	    if (bo_object==null)
	      throw (new BOException("BO object is null"));
	    return bo_object.getAttributeValue(uuid);
	  }

	  /**
	   * Return the representation type (if supported)
	   * @return the value of the representation type
	   * @version 1.0
	   */
	  public virtual int getType()
	  {
	    // -1 means this renderer supports no representation type. The string and XSL forms below
	    // are likewise empty.
	    return -1;
	  }

	  /**
	   * Return the string representation of the BO object (if supported)
	   * @return the string representation
	   * @version 1.0
	   */
	  public virtual String getRepresentation()
	  {
	    return "";
	  }

	  /**
	   * Return the XSL properties of the BO object (if supported)
	   * @return the string XSL properties of the BO object
	   * @version 1.0
	   */
	  public virtual String getXSLRenderer()
	  {
	    return "";
	  }


	  /// <summary>
	  /// Builds a browser script defining gotoURL(newUrl), which navigates the current page to
	  /// newUrl.
	  /// </summary>
	  public virtual String functionGotoURL()
	  {
	    StringBuffer cmd = new StringBuffer();
	    
	    cmd.append("function gotoURL(newUrl) {\n");
	    cmd.append("document.location.href=newUrl;\n");
	    cmd.append("}\n");
	    return cmd.ToString();
	  }

	  /// <summary>
	  /// The generated submitToGoto sets the form action and its _processUID field, then calls the
	  /// script function named _name. That function must be emitted too, e.g. by
	  /// getNextButtonScript with the same name.
	  /// </summary>
	  public virtual String functionSubmitToGoto(String formName,String _name)
	  {
	    StringBuffer L_Script = new StringBuffer();

	    // The form named by formName must contain an element called _processUID, or the generated
	    // script fails in the browser.
	    L_Script.append("function submitToGoto(newUrl, processID) {\n");
            L_Script.append("document."+formName+".action=newUrl;\n");
            L_Script.append("document."+formName+"._processUID.value=processID;\n");
            L_Script.append(_name+"();\n");
            L_Script.append("}\n");
	    return L_Script.ToString();
	  }

	  /// <summary>
	  /// The generated function runs each entry of functions as a statement, in array order, before
	  /// submitting the form. A null array yields a function that only submits.
	  /// </summary>
	  public virtual String getNextButtonScript(String _name, String formName, String[] functions)
	  {
		  StringBuffer L_Script = new StringBuffer();

		  L_Script.append("function " + _name + "() {\n");

		  if (functions != null) {
			  for (int i = 0; i < functions.Length; i++)
				  L_Script.append(functions[i] + ";\n");
		  }

		  L_Script.append("document." + formName + ".submit();\n");
		  L_Script.append("}\n");

		  return L_Script.ToString();
	  }

	  /// <summary>
	  /// The generated function writes the values of all checked checkboxes of the form into
	  /// formelement as a bracketed, comma separated list. For example, checked values 3 and 7 give
	  /// "[3,7]", and none checked gives "[]".
	  /// </summary>
	  public virtual String getSelectedItemsScript(String _name, String formName, String formelement)
	  {
	    StringBuffer L_Script = new StringBuffer();
	    L_Script.append("function "+_name+"() {\n");		    
	            L_Script.append("var nb=document."+formName+".elements.length;\n");
	            L_Script.append("document."+formName+"."+formelement+".value="+"\""+"["+"\""+";\n");
	            L_Script.append("var first=true;\n");
	            L_Script.append("for(var i=0;i<nb;i++){\n");
                    L_Script.append("var e=document."+formName+".elements[i];\n");
		    L_Script.append("if(e.checked && e.type== 'checkbox') {\n");
                    // The first flag keeps a comma out of the list before the first value.
                    L_Script.append("if(!first)\n");
                    L_Script.append("document."+formName+"."+formelement+".value+="+"\""+","+"\""+";\n");
		    L_Script.append("document."+formName+"."+formelement+".value+=e.value;\n");
                    L_Script.append("first=false;\n");
		    L_Script.append("}\n");
	            L_Script.append("}\n");
	            L_Script.append("document."+formName+"."+formelement+".value+="+"\""+"]"+"\""+";\n");
		    L_Script.append("}\n");
		  return L_Script.ToString();
	  }

	  /// <summary>
	  /// The generated function clears the form's selectedItems field to an empty list "[]" before
	  /// submitting, so the form must have an element of that name.
	  /// </summary>
	  public virtual String getCloseBasketScript(String _name, String formName)
	  {
	    StringBuffer L_Script = new StringBuffer();
	    L_Script.append("function "+_name+"() {\n");
	            L_Script.append("document."+formName+".selectedItems.value="+"\""+"[]"+"\""+";\n");
	            L_Script.append("document."+formName+".submit();\n");
		    L_Script.append("}\n");
	    return L_Script.ToString();
	  }

	  public virtual bool isRepTypeSupported(String type)
	  {
	    return false;
	  }

	  /// <summary>
	  /// No type is supported, so the frame is returned unchanged.
	  /// </summary>
	  public virtual Object getRepresentation(String type,Object frame)
	  {
	    return frame;
	  }
	}
}
