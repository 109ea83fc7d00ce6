/*
 * Holds the criteria of one query as public fields and three vectors of child objects (conditions,
 * contexts, sorts), and moves them to and from XML through a single CATXmlApplication.
 * getXmlApplication builds that application once, registering the four element names against the
 * four criteria classes; readCriteria parses with it and ToString writes with it. When children
 * are read, addChild sorts each one into its vector by its runtime type. getChildren gives them
 * back grouped in a fixed order: conditions, then contexts, then sorts.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBbase.query
{
	/// <summary>
	/// The criteria of a query: its search type, the environment and type searched, a search
	/// string (simple search) or conditions on attributes joined by one operator, the contexts
	/// (roots) searched under and the sorts of the result. It goes to a web service as the XML
	/// &lt;Criteria&gt; with &lt;Condition&gt;, &lt;Context&gt; and &lt;Sort&gt; children (getXmlApplication).
	/// </summary>
	public class LORDELORCriteria : ICATXml
	{
		/// <summary>A search on a string (the name) only.</summary>
		public const int SIMPLE = 1;

		/// <summary>
		/// Shared by all criteria; null until the first call to getXmlApplication builds it, then
		/// kept.
		/// </summary>
		private static CATXmlApplication _xmlApplication;

		public int _searchType;
		public System.String _typeName;
		public System.String _environment;
		public System.String _searchString;
		/// <summary>
		/// New criteria join their conditions with "AND" unless setMultiOperator is called.
		/// </summary>
		public System.String _multiOperator = "AND";
		public bool _caseSensitive;
		/// <summary>
		/// The three vectors start empty and are never replaced, so the getNum methods return 0 on
		/// fresh criteria rather than failing.
		/// </summary>
		private java.util.Vector _conditions = new java.util.Vector();
		private java.util.Vector _contexts = new java.util.Vector();
		private java.util.Vector _sorts = new java.util.Vector();

		public LORDELORCriteria()
		{
		}

		/// <summary>
		/// Only the search type is set; the strings stay null, _caseSensitive false and
		/// _multiOperator "AND".
		/// </summary>
		public LORDELORCriteria(int iSearchType)
		{
			_searchType = iSearchType;
		}

		/// <summary>
		/// Each call pairs an XML attribute name with the name of a public field, as a string, so
		/// renaming one of these fields also means changing its string here.
		/// </summary>
		public static void contributeToXmlApplication(CATXmlElement iElement)
		{
			iElement.addAttribute("searchType", "_searchType", true);
			iElement.addAttribute("typeName", "_typeName", true);
			iElement.addAttribute("environment", "_environment", true);
			iElement.addAttribute("searchString", "_searchString", true);
			iElement.addAttribute("multiOperator", "_multiOperator", true);
			iElement.addAttribute("caseSensitive", "_caseSensitive", true);
		}

		/// <summary>
		/// Reads and writes criteria as XML.
		/// </summary>
		public static CATXmlApplication getXmlApplication()
		{
			// Locking on the type means two threads making the first call cannot both build an
			// application; every later call still takes the lock but only returns the stored one.
			lock (typeof(LORDELORCriteria))
			{
				if (_xmlApplication == null)
				{
					CATXmlApplication application = new CATXmlApplication();
					application.addElement("Criteria", java.lang.Class.FromType(typeof(LORDELORCriteria)));
					application.addElement("Condition", java.lang.Class.FromType(typeof(LORDELORCriteriaCondition)));
					application.addElement("Context", java.lang.Class.FromType(typeof(LORDELORCriteriaContext)));
					application.addElement("Sort", java.lang.Class.FromType(typeof(LORDELORCriteriaSort)));
					_xmlApplication = application;
				}
				return _xmlApplication;
			}
		}

		public static LORDELORCriteria readCriteria(java.io.Reader iReader)
		{
			// The cast throws an InvalidCastException if the parsed root is not a LORDELORCriteria
			// object.
			return (LORDELORCriteria) getXmlApplication().readXmlStream(iReader);
		}

		public virtual int getSearchType()
		{
			return _searchType;
		}

		public virtual void setSearchType(int iSearchType)
		{
			_searchType = iSearchType;
		}

		public virtual System.String getTypeName()
		{
			return _typeName;
		}

		public virtual void setTypeName(System.String iTypeName)
		{
			_typeName = iTypeName;
		}

		public virtual System.String getEnvironment()
		{
			return _environment;
		}

		public virtual void setEnvironment(System.String iEnvironment)
		{
			_environment = iEnvironment;
		}

		public virtual System.String getSearchString()
		{
			return _searchString;
		}

		public virtual void setSearchString(System.String iSearchString)
		{
			_searchString = iSearchString;
		}

		public virtual System.String getMultiOperator()
		{
			return _multiOperator;
		}

		public virtual void setMultiOperator(System.String iOperator)
		{
			_multiOperator = iOperator;
		}

		public virtual bool getCaseSensitive()
		{
			return _caseSensitive;
		}

		public virtual void setCaseSensitive(bool iCaseSensitive)
		{
			_caseSensitive = iCaseSensitive;
		}

		public virtual void addCondition(LORDELORCriteriaCondition iCondition)
		{
			_conditions.addElement(iCondition);
		}

		public virtual int getNumConditions()
		{
			return _conditions.size();
		}

		public virtual LORDELORCriteriaCondition getConditionAt(int iIndex)
		{
			return (LORDELORCriteriaCondition) _conditions.elementAt(iIndex);
		}

		/// <summary>
		/// The conditions on that attribute, in their order.
		/// </summary>
		public virtual java.util.Vector getConditionsOn(System.String iAttributeName)
		{
			// Returns a new vector, empty when iAttributeName is null or no condition matches. The
			// comparison is exact and case-sensitive: with conditions on "name", "size", "name",
			// asking for "name" returns the first and third.
			java.util.Vector conditions = new java.util.Vector();
			for (int i = 0; i < _conditions.size(); i++)
				if (iAttributeName != null && iAttributeName.Equals(getConditionAt(i).getAttributeName()))
					conditions.addElement(_conditions.elementAt(i));
			return conditions;
		}

		public virtual void addContext(LORDELORCriteriaContext iContext)
		{
			_contexts.addElement(iContext);
		}

		public virtual int getNumContexts()
		{
			return _contexts.size();
		}

		public virtual LORDELORCriteriaContext getContextAt(int iIndex)
		{
			return (LORDELORCriteriaContext) _contexts.elementAt(iIndex);
		}

		public virtual void addSort(LORDELORCriteriaSort iSort)
		{
			_sorts.addElement(iSort);
		}

		public virtual int getNumSorts()
		{
			return _sorts.size();
		}

		public virtual LORDELORCriteriaSort getSortAt(int iIndex)
		{
			return (LORDELORCriteriaSort) _sorts.elementAt(iIndex);
		}

		public virtual void addChild(ICATXml iChild)
		{
			// A child of any other type is dropped without error.
			if (iChild is LORDELORCriteriaCondition)
				_conditions.addElement(iChild);
			else if (iChild is LORDELORCriteriaContext)
				_contexts.addElement(iChild);
			else if (iChild is LORDELORCriteriaSort)
				_sorts.addElement(iChild);
		}

		public virtual java.util.Enumeration getChildren()
		{
			// Copies into a new vector on each call, so the enumeration returned is not affected
			// by children added afterwards, and conditions always come before contexts and sorts
			// whatever order they were added in.
			java.util.Vector children = new java.util.Vector();
			for (int i = 0; i < _conditions.size(); i++)
				children.addElement(_conditions.elementAt(i));
			for (int i = 0; i < _contexts.size(); i++)
				children.addElement(_contexts.elementAt(i));
			for (int i = 0; i < _sorts.size(); i++)
				children.addElement(_sorts.elementAt(i));
			return children.elements();
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			// Returns the criteria's XML text rather than the object text the sibling classes
			// return.
			return getXmlApplication().getXml(this, false);
		}
	}
}
