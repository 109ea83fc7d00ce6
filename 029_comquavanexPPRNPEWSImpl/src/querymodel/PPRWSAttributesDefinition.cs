/*
 * Wraps the replica returned by an attributes-definition call and exposes, by zero-based index,
 * each attribute's name, alias, type, operators, allowed and help values and default operator for
 * one environment and type. The constructor finds the class definition keyed by environment
 * followed by type and keeps its instance set; each getter reads named values from the instance at
 * the index through LORDELORReplicaServices. When no instance set was found the object stays
 * usable: the count is 0 and the getters fall back to null, 0 or false, while the default operator
 * falls back to "=".
 */
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	public class PPRWSAttributesDefinition : 
		LORDELORAttributesDefinitionIF,
		LORDELORAttributesDefinitionSortIF
	{
		// trace
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("PPRWSAttributesDefinition");
		/// <summary>
		/// Set only in the constructor; null means the definition was not found in the replica.
		/// </summary>
		private InstanceSet _attrDef = null;

		/* Constructor */

		public PPRWSAttributesDefinition(ReplicaHolder replicaHolder, 
					string environment, string type)
		{
			// retrieve the instance set that propose an attribute description for the given type
			_attrDef = null;
			
			if (_trace.isTracing(1))
			{			
				_trace.traceText("PPRWSAttributesDefinition(" +  
					environment + ", " + type + ")");
			}

			if (replicaHolder != null)
			{
				Replica r = replicaHolder.getValue();
				if (r != null)
				{
					ClassDefSet classes = r.getClasses();
					if (classes != null)
					{
						// The key is the two strings joined with no separator, so environment "E"
						// and type "T" give the key "ET".
						ClassDef classdef = classes.getItem(""+environment+type);
						if (classdef != null) _attrDef = classdef.getInstances();
					}
				}
			}
			
			// A missing definition is only reported, to standard error and the trace, and not
			// thrown, so callers see zero attributes instead of an error.
			if (_attrDef == null)
			{
				java.lang.System.err.println("PPRWSAttributesDefinition InstanceSet Not found !");
				if (_trace.isTracing(1))
				{			
					_trace.traceText("PPRWSAttributesDefinition(" +  
						environment + ", " + type + ") InstanceSet Not found !");
				}
			}
		}
		
		private Instance getAttributeInstance(int numAttribute)
		{
			// Every getter goes through this method; with no instance set it returns null, so the
			// getters take their fallback branch.
			return (_attrDef != null) ? _attrDef.getItem(numAttribute) : null;
		}
			
		public virtual int getAttributesCount()
		{
			return (_attrDef != null) ? _attrDef.getCount() : 0;
		}

		// 0 ...(getAttributesCount()-1)
		public virtual string getAttributeInternalName(int numAttribute)
		{
			Instance instance = this. getAttributeInstance(numAttribute);
			
			string result = null;
			// The "Name" value is cast to string; a non-null value of another type would throw
			// InvalidCastException.
			if (instance != null) result = (string)(LORDELORReplicaServices.getInstanceValue(instance,"Name"));

			return result;
		}

	  
		// 0 ...(getAttributesCount()-1)
		public virtual PPRNLSStringIF getAttributeName(int numAttribute)
		{
			string internalName = null;
			string aliasName = null;

			Instance instance = this. getAttributeInstance(numAttribute);
			if (instance != null)
			{
				internalName = (string)(LORDELORReplicaServices.getInstanceValue(instance,"Name"));
				aliasName = (string)(LORDELORReplicaServices.getInstanceValue(instance,"Alias"));
			}

			// Built even when the instance is missing, so the caller gets a string object holding
			// null name and alias rather than null.
			return new PPRNLSString(internalName,aliasName);
		}
		
		// 0 ...(getAttributesCount()-1)
		public virtual int getAttributeType(int numAttribute)
		{
			int result = 0;
			
			Instance instance = this.getAttributeInstance(numAttribute);
			if (instance != null)
			{
				object type = LORDELORReplicaServices.getInstanceValue(instance,"Type");
				// A missing or non-Integer "Type" value is reported and leaves the result at 0.
				if (!(type is java.lang.Integer))
				{
					java.lang.System.err.println("ERROR PPRWSAttributesDefinition Type should be an Integer !" + type);
					_trace.traceText("PPRWSAttributesDefinition.getAttributeType(" + numAttribute + ") - Type should be an Integer !" + type);
				}
				else
				{
					result = ((java.lang.Integer)type).intValue();
				}
			}

			return result;
		}

		// 0 ...(getAttributesCount()-1)
		public virtual PPRNLSStringArrayIF getAttributeOperators(int numAttribute)
		{		
			PPRNLSStringArrayIF operators = null;

			Instance instance = this.getAttributeInstance(numAttribute);
			if (instance != null)
			{
				string strOperators = (string)(LORDELORReplicaServices.getInstanceValue(instance,"Operators"));
				if (strOperators != null)
				{
					java.util.Vector values = new java.util.Vector();
					// The "Operators" value is split on commas and the tokenizer skips empty
					// tokens, so "=,<,>" gives three operators and "=,,<" gives two.
					java.util.StringTokenizer st = new java.util.StringTokenizer(strOperators,",");
					while (st.hasMoreTokens()) values.addElement(st.nextToken());
					operators = new PPRNLSStringArray(values);
				}
			}
		
			return operators;
		}

		// 0 ...(getAttributesCount()-1)
		public virtual bool isAttributeValueTranslatable(int numAttribute)
		{
			bool isValueTranslatable = false;

			Instance instance = this.getAttributeInstance(numAttribute);
			if (instance != null)
			{
				// An attribute counts as translatable when it has either a list of authorized
				// values or a list of help values.
				bool result = 
					((LORDELORReplicaServices.getInstanceValue(instance,"AuthorizedValues") != null) || 
					(LORDELORReplicaServices.getInstanceValue(instance,"HelpValues") != null)) ? true : false;
				
				isValueTranslatable = result;
			}

			return isValueTranslatable;
		}
		
		public virtual PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute)
		{
			PPRNLSStringArrayIF authorizedValues = null;

			Instance instance = this.getAttributeInstance(numAttribute);
			if (instance != null)
			{
				string[] values = 
					(string[])(LORDELORReplicaServices.getInstanceValue(instance,"AuthorizedValues"));
				if (values != null)
				{
					// The same "TranslatableValuesNLS" list accompanies both authorized and help
					// values; it may be null and is passed as read.
					string[] translatableValuesNLS = (string[])
						LORDELORReplicaServices.getInstanceValue(instance,"TranslatableValuesNLS");
				
					authorizedValues = new PPRNLSStringArray(values,translatableValuesNLS,false);
				}
			}

			return authorizedValues;
		}

		public virtual PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute)
		{
			PPRNLSStringArrayIF helpValues = null;

			Instance instance = this.getAttributeInstance(numAttribute);
			if (instance != null)
			{
				string[] values = (string[])LORDELORReplicaServices.getInstanceValue(instance,"HelpValues");
				if (values != null)
				{
					string[] translatableValuesNLS = 
						(string[])(LORDELORReplicaServices.getInstanceValue(instance,"TranslatableValuesNLS"));
					helpValues = new PPRNLSStringArray(values,translatableValuesNLS,false);
				}
			}

			return helpValues;
		}
		
		// 0 ...(getAttributesCount()-1)
		public virtual PPRNLSStringIF getAttributeDefaultOperator(int numAttribute)
		{
			PPRNLSStringIF defaultOperator = null;

			Instance instance = this.getAttributeInstance(numAttribute);
			if (instance != null)
			{
				string value = (string)(LORDELORReplicaServices.getInstanceValue(instance,"DefaultOperator"));
				if (value != null) defaultOperator = new PPRNLSString(value);
			}

			// With no stored default operator, or no instance for the index, "=" is used.
			return (defaultOperator != null) ? defaultOperator : new PPRNLSString("=");
		}
		
		public virtual bool isAttributeValueSortable(int numAttribute)
		{
			// Returns true for every index, even when no definition was found.
			return true;
		}
	}
}
