/*
 * Builds JavaScript source text for a scripting context (Context.SmSession, record lists, object
 * store) that reads class metadata, queries objects, loads one object, expands relations and gets
 * download URLs. It also holds small helpers that map type codes, split "length#value" lists, pick
 * search operators and build nicknames and portal identifiers. The script builders join shared
 * JavaScript helper functions, kept in static strings, with statements made for each call; caller
 * text placed inside a quoted script literal goes through escapeScriptString first. Object
 * identity travels as "classId#objectId" inside a PortalUID, and each builder that reads it splits
 * on '#' and throws when fewer than two tokens exist. Header and value helpers run as a pair over
 * the same attribute collection and myRefClassArray: the header pass fills the array column by
 * column and the value pass reads it back in the same order.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
namespace com.quavanex.pprjnavigatorjalvovan.pprgenericws_smart
{
  /// <summary>
  /// All members are static, and the only per-class state is the trace monitor, so callers need no
  /// instance and no call order.
  /// </summary>
  public sealed class SmartIplatformUtils
  {
    /// <summary>
    /// Used only by toLORDELORAttributesType to log type codes that no case handles.
    /// </summary>
    private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATJSYMonitorFactory.getMonitor("LORDELORStsmartletsLight");
    public const int ST_DEFAULT_MAX_QUERY_RESULT = 5000;
    public const System.String ST_SCRIPT_LANGUAGE = "JAVASCRIPT";
    /// <summary>
    /// getDocumentURL searches a lower-cased copy of the document URL for this segment, so the
    /// segment itself has to stay lower case or it never matches.
    /// </summary>
    public const System.String URL_JALVOVAN_DOWNLOAD = "/jalvovan/download/";
    /// <summary>
    /// Attribute data type codes. The generated scripts compare AttributeType with SDT_CHAR and
    /// SDT_OBJECT_IDENTIFIER as literal numbers, so these values are the ones the script engine
    /// reports for those types.
    /// </summary>
    public const int SDT_NO_TYPE = 0;
    public const int SDT_CHAR = 1;
    public const int SDT_SMALL_INT = 2;
    public const int SDT_INTEGER = 3;
    public const int SDT_DOUBLE = 4;
    public const int SDT_BLOB = 5;
    public const int SDT_MEMO = 6;
    public const int SDT_DATE = 7;
    public const int SDT_TIME = 8;
    public const int SDT_MONEY = 9;
    public const int SDT_OBJECT_IDENTIFIER = 10;
    public const int SDT_EFFECTIVE_DATE_FROM = 11;
    public const int SDT_EFFECTIVE_DATE_UNTIL = 12;
    public const int SDT_TIMESTAMP = 13;
    public const int SDT_BOOLEAN = 14;
    public const int SDT_REL_TIMESTAMP = 15;
    public const int SDT_OBJECT = 16;
    public const int SDT_POINTER = 17;
    public const int SDT_URL = 18;
    public const int SDT_HTML = 19;
    /// <summary>
    /// Class type codes, read only by getAttributeInfo to label the referenced class; the scripts
    /// compare against mySession.Constants.ct* instead.
    /// </summary>
    public const int CT_SUPER_CLASS = 1;
    public const int CT_SUB_CLASS = 2;
    public const int CT_INTERNAL_CLASS = 3;
    public const int CT_LINK_SUB_CLASS = 4;
    public const int CT_LOOKUP = 5;
    public const int CT_HIER_LINK = 6;
    public const int CT_ONE_LEVEL_LINK = 7;
    public const int CT_COMPLEX_LINK = 8;
    public const int CT_INTERNAL_LOOKUP = 9;
    /// <summary>
    /// Role tags passed to Roles.Add, Select.Add, Where.Add and OrderBy.Add: 'F' marks the queried
    /// class in every script, and 'L' marks the link class when getScriptExpandObject follows a
    /// general link.
    /// </summary>
    private const char ST_QUERY_ROLE_FIRST = 'F';
    private const char ST_QUERY_ROLE_SECOND = 'S';
    private const char ST_QUERY_ROLE_LINK = 'L';
    /// <summary>
    /// CLASS_ID and OBJECT_ID together form the native identifier "classId#objectId" that
    /// getObjectId builds and every script builder splits again.
    /// </summary>
    public const System.String ST_ATTR_CLASS_ID = "CLASS_ID";
    public const System.String ST_ATTR_OBJ_ID = "OBJECT_ID";
    public const System.String ST_ATTR_NAME = "TDM_NAME";
    public const System.String ST_ATTR_DESCRIPTION = "TDM_DESCRIPTION";
    public const System.String ST_ATTR_ID = "TDM_ID";
    public const System.String ST_ATTR_FILENAME = "FILE_NAME";
    public const System.String ST_ATTR_OPER_ID = "OPERATION_ID";
    /// <summary>
    /// Columns of the notes class: getScriptQueryObjects filters notes by the owning class and
    /// object, and displayAttribute hides all four for the notes pseudo-type.
    /// </summary>
    public const System.String ST_ATTR_NOTES_OBJ_ID = "DSC_OBJECT_ID";
    public const System.String ST_ATTR_NOTES_CLASS_ID = "DSC_CLASS_ID";
    public const System.String ST_ATTR_NOTES_OBJ_NAME = "OBJ_DESIGNATION";
    public const System.String ST_ATTR_NOTES_NOTE = "DSC_NOTE";
    /// <summary>
    /// Names of the extra columns that addAttributeHeadersInfos adds and addAttributeValuesInfos
    /// fills: class name and encoded display attribute list.
    /// </summary>
    public const System.String ATTR_3DC_ENV = "_3dcEnv";
    public const System.String ATTR_3DC_TYPE = "_3dcType";
    public const System.String ATTR_3DC_DISPLAY_ATTR = "_3dcDispAttr";
    /// <summary>
    /// Operator lists are comma-separated strings returned as they stand by getOperators; only the
    /// list for SDT_NO_TYPE attributes includes "Like".
    /// </summary>
    private const System.String ST_DEFAULT_CHAR_OPERATOR = "Like";
    private const System.String ST_CHAR_OPERATORS = "=,<>,>,<,>=,<=,Like";
    private const System.String ST_DEFAULT_OPERATOR = "=";
    private const System.String ST_OPERATORS = "=,<>,>,<,>=,<=";
    private const System.String ST_LOOKUP_OPERATOR = "=";
    /// <summary>
    /// The modes act as two flags: ATTR (1) lets conditions on references to ordinary classes be
    /// matched through a sub-query, RES (2) shows referenced objects by their display values in
    /// results, and BOTH (3) is both.
    /// </summary>
    public const int QUERY_USER_MODE_NONE = 0;
    public const int QUERY_USER_MODE_ATTR = 1;
    public const int QUERY_USER_MODE_RES = 2;
    public const int QUERY_USER_MODE_BOTH = 3;
    // The columns a light record list (tree nodes) keeps of a class's attributes.
    private const System.String LIGHT_ATTRIBUTES = "'|" + ST_ATTR_CLASS_ID + "|" + ST_ATTR_OBJ_ID + "|" + ST_ATTR_ID + "|" + ST_ATTR_NAME + "|" + ST_ATTR_DESCRIPTION + "|" + ST_ATTR_FILENAME + "|'";
    // A service attribute other than the identifiers and the operation is no column.
    private const System.String IS_HIDDEN_SERVICE_ATTRIBUTE = "myAtt.Service && (myAtt.Name != '" + ST_ATTR_OBJ_ID + "') && (myAtt.Name != '" + ST_ATTR_CLASS_ID + "') && (myAtt.Name != '" + ST_ATTR_OPER_ID + "')";
    // The columns every record list ends with: the object's portal identifier (filled by the adapter),
    // with myDisplayInfos its class name and its default display attributes ("[length]#[name]" each).
    private static readonly System.String FUNCTION_INTERNAL_ADD_ATTR_HEADERS_INFOS = "" + "  function addAttributeHeadersInfos(myRecordList, myDisplayInfos) {\n" + "    myRecordList.AddHeader('_WS_UID_', 1024, myRecordList.Constants.sdtChar);\n" + "    if (myDisplayInfos) {\n" + "      myRecordList.AddHeader('" + ATTR_3DC_TYPE + "', 255, myRecordList.Constants.sdtChar);\n" + "      myRecordList.AddHeader2('" + ATTR_3DC_DISPLAY_ATTR + "', 2555, myRecordList.Constants.sdtChar);\n" + "    }\n" + "  }\n";
    /// <summary>
    /// The light header pass keeps only the LIGHT_ATTRIBUTES columns. The name is wrapped in '|'
    /// before the search, so 'TDM_ID' matches the entry "|TDM_ID|" while a name such as 'TDM_IDX'
    /// does not, because '|TDM_IDX|' appears nowhere in the list.
    /// </summary>
    private static readonly System.String FUNCTION_ADD_ATTR_HEADERS_LIGHT = FUNCTION_INTERNAL_ADD_ATTR_HEADERS_INFOS + "  function addAttributeHeadersLight(myAtts, myRecordList, myRefClassArray, myDisplayInfos) {\n" + "    for (var i=0; i<myAtts.Count; i++) {\n" + "      if (" + LIGHT_ATTRIBUTES + ".indexOf('|' + myAtts.Item(i).Name + '|') != -1)\n" + "        myRecordList.AddHeader(myAtts.Item(i).Name, 255, myAtts.Item(i).AttributeType);\n" + "    }\n" + "    addAttributeHeadersInfos(myRecordList, myDisplayInfos);\n" + "  }\n";
    // A reference to an object of a class (not a look-up) is shown by that object's display attributes
    // when the results resolve users (QUERY_USER_MODE_RES, QUERY_USER_MODE_BOTH); myRefClassArray keeps
    // the referenced class of each column, NullObject where the value stays as it is.
    private static readonly System.String FUNCTION_ADD_ATTR_HEADERS = FUNCTION_INTERNAL_ADD_ATTR_HEADERS_INFOS + "  function addAttributeHeaders(myAtts, myRecordList, myRefClassArray, myQueryUserMode, myDisplayInfos) {\n" + "    for (var i=0; i<myAtts.Count; i++) {\n" + "      var myAtt = myAtts.Item(i);\n" + "      if (" + IS_HIDDEN_SERVICE_ATTRIBUTE + ")\n" + "        continue;\n" + "      var myType = myAtt.AttributeType;\n" + "      var myRefClass = Context.NullObject;\n" + "      if ((myType == myRecordList.Constants.sdtObjectIdentifier) && (myAtt.Name != '" + ST_ATTR_OBJ_ID + "') && ((myQueryUserMode == " + QUERY_USER_MODE_RES + ") || (myQueryUserMode == " + QUERY_USER_MODE_BOTH + "))) {\n" + "        myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" + "        if ((myRefClass != Context.NullObject) && ((myRefClass.ClassType == mySession.Constants.ctLookUp) || (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)))\n" + "          myRefClass = Context.NullObject;\n" + "        if (myRefClass != Context.NullObject)\n" + "          myType = myRecordList.Constants.sdtChar;\n" + "      }\n" + "      myRefClassArray.push(myRefClass);\n" + "      myRecordList.AddHeader(myAtt.Name, 255, myType);\n" + "    }\n" + "    addAttributeHeadersInfos(myRecordList, myDisplayInfos);\n" + "  }\n";
    /// <summary>
    /// getDisplayValue joins an object's default display attribute values with single spaces and
    /// yields '' when the class has none. addAttributeValuesInfos encodes the display attribute
    /// names as length#name pairs with no separator, so TDM_NAME then TDM_ID give
    /// "8#TDM_NAME6#TDM_ID", which getStringList splits back on the server side; the length prefix
    /// keeps names that hold '#' intact.
    /// </summary>
    private static readonly System.String FUNCTION_INTERNAL_ADD_ATTR_VALUES_INFOS = "" + "  function getDisplayValue(myObject) {\n" + "    var myDisplayValue = '';\n" + "    var myDisplayAtts = myObject.SmClass.DefaultDisplayAttributes;\n" + "    if (myDisplayAtts != Context.NullObject) {\n" + "      for (var i=0; i<myDisplayAtts.Count; i++)\n" + "        myDisplayValue += ((i > 0) ? ' ' : '') + myObject.Data.ValueAsString(myDisplayAtts.Item(i).Name);\n" + "    }\n" + "    return myDisplayValue;\n" + "  }\n" + "  function addAttributeValuesInfos(myObject, myRecordList, myRecord, myDisplayInfos) {\n" + "    if (myDisplayInfos) {\n" + "      myRecordList.Value('" + ATTR_3DC_TYPE + "', myRecord) = myObject.SmClass.Name;\n" + "      var myDisplayAtts = myObject.SmClass.DefaultDisplayAttributes;\n" + "      var myDisplayAttList = '';\n" + "      if (myDisplayAtts != Context.NullObject) {\n" + "        for (var i=0; i<myDisplayAtts.Count; i++)\n" + "          myDisplayAttList += myDisplayAtts.Item(i).Name.length + '#' + myDisplayAtts.Item(i).Name;\n" + "      }\n" + "      myRecordList.Value('" + ATTR_3DC_DISPLAY_ATTR + "', myRecord) = myDisplayAttList;\n" + "    }\n" + "  }\n";
    /// <summary>
    /// Adds one record per object and copies the raw values of the light columns only; no reference
    /// is resolved, so it needs no entries in myRefClassArray.
    /// </summary>
    private static readonly System.String FUNCTION_ADD_ATTR_VALUES_LIGHT = FUNCTION_INTERNAL_ADD_ATTR_VALUES_INFOS + "  function addAttributeValuesLight(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, myDisplayInfos) {\n" + "    var myRecord = myRecordList.AddRecord();\n" + "    for (var i=0; i<myAtts.Count; i++) {\n" + "      var myAttName = myAtts.Item(i).Name;\n" + "      if (" + LIGHT_ATTRIBUTES + ".indexOf('|' + myAttName + '|') != -1)\n" + "        myRecordList.Value(myAttName, myRecord) = myObject.Data.Value(myAttName);\n" + "    }\n" + "    addAttributeValuesInfos(myObject, myRecordList, myRecord, myDisplayInfos);\n" + "  }\n";
    /// <summary>
    /// Skips exactly the attributes that addAttributeHeaders skips, so myColumn moves in step with
    /// the array the header pass filled; if the two skip tests differed, a column would be paired
    /// with another column's referenced class. A reference with a non-null value becomes the
    /// referenced object's display value, or the raw value as text when that object can't be
    /// retrieved; null values are written unchanged.
    /// </summary>
    private static readonly System.String FUNCTION_ADD_ATTR_VALUES = FUNCTION_INTERNAL_ADD_ATTR_VALUES_INFOS + "  function addAttributeValues(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, myQueryUserMode, myDisplayInfos) {\n" + "    var myRecord = myRecordList.AddRecord();\n" + "    var myColumn = 0;\n" + "    for (var i=0; i<myAtts.Count; i++) {\n" + "      var myAtt = myAtts.Item(i);\n" + "      if (" + IS_HIDDEN_SERVICE_ATTRIBUTE + ")\n" + "        continue;\n" + "      var myValue = myObject.Data.Value(myAtt.Name);\n" + "      var myRefClass = myRefClassArray[myColumn++];\n" + "      if ((myRefClass != Context.NullObject) && (myValue != null)) {\n" + "        var myRefObject = myObjectStore.RetrieveObject(myRefClass.ClassId, myValue);\n" + "        myValue = (myRefObject == Context.NullObject) ? '' + myValue : getDisplayValue(myRefObject);\n" + "      }\n" + "      myRecordList.Value(myAtt.Name, myRecord) = myValue;\n" + "    }\n" + "    addAttributeValuesInfos(myObject, myRecordList, myRecord, myDisplayInfos);\n" + "  }\n";
    // Quick search: the value against every character attribute of the class (one matching is enough).
    private static readonly System.String FUNCTION_ADD_QUICK_CONDITION = "" + "  function addQuickCondition(myQueryDef, myClass, myValue) {\n" + "    var myAtts = myClass.Attributes;\n" + "    var separator = '';\n" + "    for (var i=0; i<myAtts.Count; i++) {\n" + "      var myAtt = myAtts.Item(i);\n" + "      if ((! myAtt.Service) && (myAtt.AttributeType == " + SDT_CHAR + ")) {\n" + "        myQueryDef.Where.Add(separator, myAtt.Name, '" + ST_DEFAULT_CHAR_OPERATOR + "', myValue, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "        separator = 'or';\n" + "      }\n" + "    }\n" + "    if (separator == '')\n" + "      myQueryDef.Where.Add('', '" + ST_ATTR_OBJ_ID + "', '=', -1, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "  }\n";

    /// <summary>
    /// Script fragment that builds today's date as month/day/year with times 00:01 and 23:59 and
    /// adds an rfLast filter role on role 'F'. It uses myQueryDef and mySession, so it has to be
    /// appended after the script has declared both.
    /// </summary>
    private const System.String ADD_LAST_REVISION_FILTER = "  var now = new Date();\n" + "  var effectiveFrom = ''+ (now.getMonth() + 1) + '/' + now.getDate() + " + 
        "'/' + now.getYear() + ' 00:01';\n" + "  var effectiveUntil = ''+ (now.getMonth() + 1) + " + 
        "'/' + now.getDate() + '/' + now.getYear() + ' 23:59';\n" + "  myQueryDef.FilterRoles.Add" + 
        "(true, effectiveFrom, effectiveUntil, true, mySession.Constants.rfLast, 'F');\n";
    /// <summary>
    /// Same date window as the fragment above but with rfLatestAvailable; getScriptExpandObject
    /// appends it inside the branch that declares myQueryDef.
    /// </summary>
    private const System.String ADD_LATEST_AVAILABLE_REVISION_FILTER = "  var now = new Date();\n" + 
        "  var effectiveFrom = ''+ (now.getMonth() + 1) + '/' + now.getDate() + " + "'/' + now.getYear" + 
        "() + ' 00:01';\n" + "  var effectiveUntil = ''+ (now.getMonth() + 1) + " + "'/' + now.getDate" + 
        "() + '/' + now.getYear() + ' 23:59';\n" + "  myQueryDef.FilterRoles.Add(true, effectiveFrom, " + 
        "effectiveUntil, true, mySession.Constants.rfLatestAvailable, 'F');\n";
    /// <summary>
    /// Escapes a value so that it can be placed inside a single-quoted script string
    /// </summary>
    private static System.String escapeScriptString(System.String iValue)
    {
      // A null value comes back as null; C# string concatenation turns it into nothing, so "'" +
      // null + "'" puts '' into the script.
      if (iValue == null)
        return iValue;
      // Backslashes are doubled first so that the backslashes added for quotes and line breaks are
      // not doubled again: O'Neil becomes O\'Neil, and a\b becomes a\\b.
      return iValue.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
    }
    /// <summary>
    /// Converts a string into a list.
    /// The list string format is the following:
    /// [string length]#[string value]
    /// </summary>
    public static java.util.Vector getStringList(System.String iInfo)
    {
      // A null input yields null, and an empty string yields an empty vector.
      java.util.Vector list = null;
      if (iInfo != null)
      {
        int start;
        int stop;
        list = new java.util.Vector();
        start = 0;
        do
        {
          // Each pass reads the digits up to the next '#' as a length and takes that many
          // characters after it. "3#abc2#de": start 0, '#' at 1, length 3, element "abc", start 5;
          // '#' at 6, length 2, element "de", start 9; no '#' after 9, so the loop ends.
          stop = iInfo.IndexOf('#', start);
          if (stop != -1)
          {
            int length;
            // A prefix that is not a number throws FormatException, and a length running past the
            // end of the string makes Substring throw ArgumentOutOfRangeException.
            length = System.Int32.Parse(iInfo.Substring(start, stop - start));
            stop++;
            list.addElement(iInfo.Substring(stop, length));
            start = stop + length;
          }
        }
        while (stop != -1);
      }
      return list;
    }
    /// <summary>
    /// Converts a SmArribute SdtType into a user lordelorAttribute type
    /// </summary>
    public static int toLORDELORAttributesType(int sdtType, bool isUser)
    {
      // Codes with no mapping of their own and unknown codes give 0; character and object
      // identifier attributes give 11 only when isUser is true, otherwise 0.
      int lordelorAttributeType = 0;
      switch (sdtType)
      {
        case SDT_NO_TYPE:
        case SDT_CHAR:
          lordelorAttributeType = !isUser ? 0 : 11;
          break;
        case SDT_SMALL_INT:
          lordelorAttributeType = 1;
          break;
        case SDT_INTEGER:
          lordelorAttributeType = 1;
          break;
        case SDT_DOUBLE:
          lordelorAttributeType = 4;
          break;
        case SDT_BLOB:
          lordelorAttributeType = 0;
          break;
        case SDT_MEMO:
          lordelorAttributeType = 0;
          break;
        case SDT_DATE:
          lordelorAttributeType = 10;
          break;
        case SDT_TIME:
          lordelorAttributeType = 10;
          break;
        case SDT_MONEY:
          lordelorAttributeType = 0;
          break;
        case SDT_OBJECT_IDENTIFIER:
          lordelorAttributeType = !isUser ? 0 : 11;
          break;
        case SDT_EFFECTIVE_DATE_FROM:
          lordelorAttributeType = 10;
          break;
        case SDT_EFFECTIVE_DATE_UNTIL:
          lordelorAttributeType = 10;
          break;
        case SDT_TIMESTAMP:
          lordelorAttributeType = 10;
          break;
        case SDT_BOOLEAN:
          lordelorAttributeType = 3;
          break;
        case SDT_REL_TIMESTAMP:
          lordelorAttributeType = 0;
          break;
        case SDT_OBJECT:
          lordelorAttributeType = 0;
          break;
        case SDT_POINTER:
          lordelorAttributeType = 0;
          break;
        case SDT_URL:
          lordelorAttributeType = 0;
          break;
        case SDT_HTML:
          lordelorAttributeType = 0;
          break;
        default:
          // The unknown code is logged and the method still returns 0.
          _trace.traceText("##### toLORDELORAttributesType(" + sdtType + ") Unknown type !");
          break;
      }
      return lordelorAttributeType;
    }
    /// <summary>
    /// Returns a string containing information on attribute
    /// </summary>
    public static System.String getAttributeInfo(System.String iType, System.String attributeName, System.String attributeAlias, int sdtType, int stRefClassType)
    {
      // Builds debug text with the number and label written together: type "Part", name
      // "TDM_NAME", alias "Name" and code 1 give " [Part.TDM_NAME] Name 1Char".
      StringBuilder strInfos = new StringBuilder(" [" + iType + "." + attributeName + "]");
      strInfos.Append(" " + attributeAlias);
      strInfos.Append(" " + sdtType);
      switch (sdtType)
      {
        case SDT_NO_TYPE:
          strInfos.Append("NoType");
          break;
        case SDT_CHAR:
          strInfos.Append("Char");
          break;
        case SDT_SMALL_INT:
          strInfos.Append("SmallInt");
          break;
        case SDT_INTEGER:
          strInfos.Append("Int");
          break;
        case SDT_DOUBLE:
          strInfos.Append("Double");
          break;
        case SDT_BLOB:
          strInfos.Append("Blob");
          break;
        case SDT_MEMO:
          strInfos.Append("Memo");
          break;
        case SDT_DATE:
          strInfos.Append("Date");
          break;
        case SDT_TIME:
          strInfos.Append("Time");
          break;
        case SDT_MONEY:
          strInfos.Append("Money");
          break;
        case SDT_OBJECT_IDENTIFIER:
          strInfos.Append("ObjectId");
          // Only object identifiers describe their referenced class, e.g. " RefClass5LookUp"; any
          // other value of stRefClassType gets "Unknown".
          strInfos.Append(" RefClass" + stRefClassType);
          switch (stRefClassType)
          {
            case CT_SUPER_CLASS:
              strInfos.Append("SuperClass");
              break;
            case CT_SUB_CLASS:
              strInfos.Append("SubClass");
              break;
            case CT_INTERNAL_CLASS:
              strInfos.Append("InternalClass");
              break;
            case CT_LINK_SUB_CLASS:
              strInfos.Append("LinkSubClass");
              break;
            case CT_LOOKUP:
              strInfos.Append("LookUp");
              break;
            case CT_HIER_LINK:
              strInfos.Append("HierLink");
              break;
            case CT_ONE_LEVEL_LINK:
              strInfos.Append("OneLevelLink");
              break;
            case CT_COMPLEX_LINK:
              strInfos.Append("ComplexLink");
              break;
            case CT_INTERNAL_LOOKUP:
              strInfos.Append("InternalLookUp");
              break;
            default:
              strInfos.Append("Unknown");
              break;
          }
          break;
        case SDT_EFFECTIVE_DATE_FROM:
          strInfos.Append("EffectiveDateFrom");
          break;
        case SDT_EFFECTIVE_DATE_UNTIL:
          strInfos.Append("EffectiveDateUntil");
          break;
        case SDT_TIMESTAMP:
          strInfos.Append("Timestamp");
          break;
        case SDT_BOOLEAN:
          strInfos.Append("Boolean");
          break;
        case SDT_REL_TIMESTAMP:
          strInfos.Append("RelTimestamp");
          break;
        case SDT_OBJECT:
          strInfos.Append("Object");
          break;
        case SDT_POINTER:
          strInfos.Append("Pointer");
          break;
        case SDT_URL:
          strInfos.Append("Url");
          break;
        case SDT_HTML:
          strInfos.Append("Html");
          break;
        default:
          strInfos.Append("Unknown");
          break;
      }
      return strInfos.ToString();
    }
    /// <summary>
    /// Returns true if the attribute has to be displayed
    /// </summary>
    public static bool displayAttribute(System.String iTypeName, System.String attributeName, int attributeType)
    {
      // A null or empty name and the two identifier columns are always hidden; for the notes
      // pseudo-type the four notes link columns are hidden too. Every other attribute is shown.
      bool display = true;
      if (attributeName == null || attributeName.Length == 0)
        display = false;
      else if (ST_ATTR_CLASS_ID.Equals((System.Object)attributeName) || ST_ATTR_OBJ_ID.Equals((System.Object)attributeName))
        display = false;
      else if ("##LORDELORSmartNotes##".Equals((System.Object)iTypeName))
      {
        if (ST_ATTR_NOTES_CLASS_ID.Equals((System.Object)attributeName) || ST_ATTR_NOTES_OBJ_ID.Equals((System.Object)attributeName) || ST_ATTR_NOTES_OBJ_NAME.Equals((System.Object)attributeName) || ST_ATTR_NOTES_NOTE.Equals((System.Object)attributeName))
          display = false;
      }
      return display;
    }
    /// <summary>
    /// Returns the Nickname (instance display name)
    /// for the retrieved instance (iColumnName, iColumnDescription, iColumnId)
    /// The display attributes list (BASE_CLASS_DISPLAY_ATT) can override defaults values
    /// </summary>
    public static System.String getNickname(com.quavanex.catjsystem.catjsyreplica.Instance instance, int iColumnName, int iColumnDescription, int iColumnId, int iColumnDisplayAtt)
    {
      System.String nickname = null;
      // The display attribute column comes first; name, description and id are fallbacks in that
      // order. An index of -1 means the caller's row has no such column.
      if (iColumnDisplayAtt != -1)
      {
        System.String displayAtt;
        java.util.Vector displayAtts;
        // A null value makes getStringList return null, so this block is skipped and the fallback
        // chain below runs.
        displayAtt = (System.String)instance.getValue(iColumnDisplayAtt);
        // The column holds the length#name list written by addAttributeValuesInfos. Names missing
        // from the class definition, null values and values that are blank after trimming are
        // skipped; the others are joined by single spaces, so " Bolt " and "M8" give "Bolt M8".
        displayAtts = getStringList(displayAtt);
        if (displayAtts != null)
        {
          StringBuilder strBuffer = new StringBuilder("");
          System.String attName;
          int attributeIndex;
          System.Object value;
          System.String stringValue;
          // Existing values are concatenated
          java.util.Enumeration enumr = displayAtts.elements();
          while (enumr.hasMoreElements())
          {
            attName = (System.String)enumr.nextElement();
            attributeIndex = com.quavanex.PPRNPEWS.utils.LORDELORReplicaServices.getAttributeIndex(instance.getClassDef().getAttributes(), attName);
            if (attributeIndex != -1)
            {
              value = instance.getValue(attributeIndex);
              if (value != null)
              {
                stringValue = value.ToString().Trim();
                if (stringValue.Length > 0)
                {
                  if (strBuffer.Length > 0)
                    strBuffer.Append(" ");
                  strBuffer.Append(stringValue);
                }
              }
            }
          }
          if (strBuffer.Length > 0)
            nickname = strBuffer.ToString();
        }
      }
      // Takes the first non-empty value of name, description and id; the result stays null or
      // empty when all three are.
      if (nickname == null || nickname.Length == 0)
      {
        if (iColumnName != -1)
          nickname = (System.String)instance.getValue(iColumnName);
        if (nickname == null || nickname.Length == 0)
        {
          if (iColumnDescription != -1)
            nickname = (System.String)instance.getValue(iColumnDescription);
          if (nickname == null || nickname.Length == 0)
            if (iColumnId != -1)
              nickname = (System.String)instance.getValue(iColumnId);
        }
      }
      return nickname;
    }
    /// <summary>
    /// Returns the extension of the document fileName
    /// </summary>
    public static System.String getExtension(System.String fileName)
    {
      // delegate to LORDELOR services
      return com.quavanex.PPRNBregistry.services.document.LORDELORDocumentServices.getDocumentExtension(fileName);
    }
    /// <summary>
    /// Returns the default operator for an attribute
    /// </summary>
    public static System.String getDefaultOperator(int attributeType, bool isLookUp)
    {
      // Look-ups always get "="; SDT_NO_TYPE and SDT_EFFECTIVE_DATE_FROM get "Like"; every other
      // type gets "=". For example type 11 gives "Like" and type 3 gives "=".
      System.String operators = ST_DEFAULT_OPERATOR;
      if (isLookUp)
        operators = ST_LOOKUP_OPERATOR;
      else if (attributeType == SDT_NO_TYPE || attributeType == SDT_EFFECTIVE_DATE_FROM)
        operators = ST_DEFAULT_CHAR_OPERATOR;
      return operators;
    }
    /// <summary>
    /// Returns the operators for an attribute
    /// </summary>
    public static System.String getOperators(int attributeType, bool isLookUp)
    {
      // Look-ups get only "=", SDT_NO_TYPE gets the comparisons plus "Like", and every other type
      // gets the comparisons without "Like".
      System.String operators = ST_OPERATORS;
      if (isLookUp)
        operators = ST_LOOKUP_OPERATOR;
      else if (attributeType == SDT_NO_TYPE)
        operators = ST_CHAR_OPERATORS;
      return operators;
    }
    /// <summary>
    /// Returns the document URL for a string that contains the URL root directory
    /// </summary>
    public static System.String getDocumentURL(System.String iServerURL, System.String iDocumentURL)
    {
      System.String documentURL = null;
      // The match ignores case, and the result keeps the document URL from the segment onward in
      // its own casing: server "S" and "X/JALVOVAN/Download/a.pdf" give
      // "S/JALVOVAN/Download/a.pdf". Without the segment the result is null; a null document URL
      // throws NullReferenceException.
      int index = iDocumentURL.ToLower().IndexOf(URL_JALVOVAN_DOWNLOAD);
      if (index != -1)
        documentURL = iServerURL + iDocumentURL.Substring(index);
      return documentURL;
    }
    /// <summary>
    /// Returns the definition of the function ScriptGetAttributesDefinition
    /// </summary>
    public static System.String getScriptGetAttributesDefinition(System.String myClassName, System.String iMask, int iQueryUserMode)
    {
      // The generated addAttribute skips attributes already present in myDisplayAtts, then writes
      // Name, Alias and SdtType (OPERATION_ID is reported as character) and sets IsUser to false.
      // For object identifiers it records the referenced class type, -1 when that class is not
      // found, and removes the record when that class is a service class. For look-ups it writes
      // the allowed ids joined by ';' and the display names as length#name pairs.
      StringBuilder strBuffer = new StringBuilder("" + "  function addAttribute(myAtt, myRecordList, myDisplayAtts, myUsersClassName) {\n" + "    if (myDisplayAtts != Context.NullObject) {\n" + "      for (var i=0; i<myDisplayAtts.Count; i++) {\n" + "        if (myAtt.Name == myDisplayAtts.Item(i).Name)\n" + "          return;\n" + "      }\n" + "    }\n" + "    if (myAtt.Service && ((myAtt.Name != '" + ST_ATTR_OBJ_ID + "') || (myAtt.Name != '" + ST_ATTR_CLASS_ID + "')))\n" + "      return;\n" + "    var myRecord = myRecordList.AddRecord();\n" + "    myRecordList.Value('Name', myRecord) = myAtt.Name;\n" + "    myRecordList.Value('Alias', myRecord) = myAtt.ExternalName;\n" + "    if (myAtt.Name == '" + ST_ATTR_OPER_ID + "')\n" + "      myRecordList.Value('SdtType', myRecord) = myRecordList.Constants.sdtChar;\n" + "    else\n" + "      myRecordList.Value('SdtType', myRecord) = myAtt.AttributeType;\n" + "    myRecordList.Value('IsUser', myRecord) = false;\n" + "    if (myAtt.AttributeType == myRecordList.Constants.sdtObjectIdentifier) {\n" + "      var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" + "      if (myRefClass == Context.NullObject) {\n" + "        myRecordList.Value('StRefClassType', myRecord) = -1;\n" + "      }\n" + "      else if (myRefClass.IsService) {\n" + "        myRecordList.DeleteRecord(myRecordList.RecordCount -1);\n" + "      }\n" + "      else {\n" + "        if (myRefClass.Name.toUpperCase() == myUsersClassName)\n" + "          myRecordList.Value('IsUser', myRecord) = true;\n" + "        myRecordList.Value('StRefClassType', myRecord) = myRefClass.ClassType;\n" + "        if ((myRefClass.ClassType == mySession.Constants.ctLookUp) ||\n" + "            (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" + "          var myLookUpList = myObjectStore.GetLookUpList(myAtt.ReferencedClassId);\n" + "          var myAuthValues = '';\n" + "          var myAuthValuesExt = '';\n" + "          for (var j=0; j<myLookUpList.Count; j++) {\n" + "            var myLookUpObj = myLookUpList.Item(j);\n" + "            if (j>0)\n" + "              myAuthValues += ';';\n" + "            myAuthValues += myLookUpObj.Id;\n" + "            myAuthValuesExt += + myLookUpObj.DisplayName.length + '#'+ myLookUpObj.DisplayName;\n" + "          }\n" + "          myRecordList.Value('StAuthValues', myRecord) = myAuthValues;\n" + "          myRecordList.Value('StAuthValuesExt', myRecord) = myAuthValuesExt;\n" + "        }\n" + "      }\n" + "    }\n" + "    return myRecord;\n" + "  }\n" + "  var mySession = Context.SmSession;\n" + "  var myObjectStore = mySession.ObjectStore;\n");
      // The notes pseudo-type is resolved through the table name taken from the standard internal
      // class names instead of a class name.
      if (("##LORDELORSmartNotes##").Equals((System.Object)myClassName))
      {
        strBuffer.Append("  var myNotesClassName = mySession.MetaInfo.StdInternalClassNames.Notes;\n");
        strBuffer.Append("  var myClass = mySession.MetaInfo.SmClassByTableName(myNotesClassName);\n");
      }
      else
        strBuffer.Append("  var myClass = mySession.MetaInfo.SmClassByName('" + escapeScriptString(myClassName) + "');\n");
      // Columns of the attribute definition list; the two lists of allowed values get width 2555
      // through AddHeader2, as the information columns elsewhere do.
      strBuffer.Append("  var myUsersClassName = mySession.MetaInfo.StdInternalClassNames.Users.toUpperCase();\n" + "  var myDisplayAtts = myClass.DefaultDisplayAttributes;\n" + "  var myAtts = myClass.Attributes;\n" + "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "  myRecordList.AddHeader('Name', 255, myRecordList.Constants.sdtChar);\n" + "  myRecordList.AddHeader('Alias', 255, myRecordList.Constants.sdtChar);\n" + "  myRecordList.AddHeader('SdtType', -1, myRecordList.Constants.sdtInteger);\n" + "  myRecordList.AddHeader('IsUser', -1, myRecordList.Constants.sdtBoolean);\n" + "  myRecordList.AddHeader('StRefClassType', -1, myRecordList.Constants.sdtInteger);\n" + "  myRecordList.AddHeader2('StAuthValues', 2555, myRecordList.Constants.sdtChar);\n" + "  myRecordList.AddHeader2('StAuthValuesExt', 2555, myRecordList.Constants.sdtChar);\n" + "  var myRecord;\n");
      // Every mask except "SMART_TAB_GENERAL" lists the default display attributes first, passing
      // null so none of them is skipped. The first of them is flagged IsUser when the class itself
      // is the users class.
      if (! "SMART_TAB_GENERAL".Equals((System.Object)iMask))
        strBuffer.Append("  if (myDisplayAtts != Context.NullObject) {\n" + "    for (var i=0; i<myDisplayAtts.Count; i++) {\n" + "      myRecord = addAttribute(myDisplayAtts.Item(i), myRecordList, null, myUsersClassName);\n" + "      if ((i==0) && (myClass.Name.toUpperCase() == myUsersClassName))\n" + "        myRecordList.Value('IsUser', myRecord) = true;\n" + "    }\n" + "  }\n");
      // Every mask except "FOCAL_DATA" lists all attributes. This pass always gets myDisplayAtts,
      // so the default display attributes never come from it, and none appears twice.
      if (! "FOCAL_DATA".Equals((System.Object)iMask))
        strBuffer.Append("  for (var i=0; i<myAtts.Count; i++) {\n" + "    addAttribute(myAtts.Item(i), myRecordList, myDisplayAtts, myUsersClassName);\n" + "  }\n");
      strBuffer.Append("  Context.Result = myRecordList;\n");
      return strBuffer.ToString();
    }
    /// <summary>
    /// Returns the definition of the function ScriptGetClassesShortDefinition
    /// </summary>
    public static System.String getScriptGetClassesShortDefinition(System.String myClassName)
    {
      // The parent class gets a record only when it has more than one non-service leaf class; then
      // each non-service leaf follows. Leaves A, B and a service leaf S give parent, A, B, while a
      // single leaf A gives just A.
      StringBuilder strBuffer = new StringBuilder("" + "  var mySession = Context.SmSession;\n" + "  var myParentClass = mySession.MetaInfo.SmClassByName('" + escapeScriptString(myClassName) + "');\n" + "  var myLeafClasses = myParentClass.LeafClasses;\n" + "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "  myRecordList.AddHeader('ClassName', 255, myRecordList.Constants.sdtChar);\n" + "  myRecordList.AddHeader('ClassExtName', 255, myRecordList.Constants.sdtChar);\n" + "  var numClasses = 0;\n" + "  for (var i=0; i<myLeafClasses.Count; i++) {\n" + "    if (! myLeafClasses.Item(i).IsService)\n" + "      numClasses++;\n" + "  }\n" + "  if (numClasses > 1) {\n" + "    var myRecord = myRecordList.AddRecord();\n" + "    myRecordList.Value('ClassName', myRecord) = myParentClass.Name;\n" + "    myRecordList.Value('ClassExtName', myRecord) = myParentClass.ExternalName;\n" + "  }\n" + "  for (var i=0; i<myLeafClasses.Count; i++) {\n" + "    var myClass = myLeafClasses.Item(i);\n" + "    if (! myClass.IsService) {\n" + "      var myRecord = myRecordList.AddRecord();\n" + "      myRecordList.Value('ClassName', myRecord) = myClass.Name;\n" + "      myRecordList.Value('ClassExtName', myRecord) = myClass.ExternalName;\n" + "    }\n" + "  }\n" + "  Context.Result = myRecordList;\n");
      return strBuffer.ToString();
    }
    /// <summary>
    /// Returns the definition of the function ScriptGetPackagesDefinition
    /// </summary>
    public static System.String getScriptGetPackagesDefinition()
    {
      // Lists every non-service super class by name and external name.
      StringBuilder strBuffer = new StringBuilder("" + "  var mySession = Context.SmSession;\n" + "  var mySuperClasses = mySession.MetaInfo.GetSmClassesOfType(mySession.Constants.ctSuperClass);\n" + "  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "  myRecordList.AddHeader('ClassName', 255, myRecordList.Constants.sdtChar);\n" + "  myRecordList.AddHeader('ClassExtName', 255, myRecordList.Constants.sdtChar);\n" + "  for (var i =0; i<mySuperClasses.Count; i++) {\n" + "    var myClass = mySuperClasses.Item(i);\n" + "    if (! myClass.IsService) {\n" + "      var myRecord = myRecordList.AddRecord();\n" + "      myRecordList.Value('ClassName', myRecord) = myClass.Name;\n" + "      myRecordList.Value('ClassExtName', myRecord) = myClass.ExternalName;\n" + "    }\n" + "  }\n" + "  Context.Result = myRecordList;\n");
      return strBuffer.ToString();
    }
    /// <summary>
    /// Returns a new string where '*' and '?' are replaced by the JalvoVan characters '%' and '_'
    /// </summary>
    public static System.String convertSearchCharacters(System.String iString)
    {
      // "ab*?" becomes "ab%_"; a null input throws NullReferenceException.
      System.String convertedString = iString;
      convertedString = convertedString.Replace('*', '%');
      convertedString = convertedString.Replace('?', '_');
      return convertedString;
    }

    /// <summary>
    /// Returns the PortalUID in the operand of the first condition named exactly "Object", or null
    /// when there are no criteria or no such condition.
    /// </summary>
    private static com.quavanex.PPRNBbase.uid.PortalUID getNotesObject(com.quavanex.PPRNBbase.query.LORDELORCriteria iCriteria)
    {
      com.quavanex.PPRNBbase.uid.PortalUID portalUidObj = null;
      if (iCriteria != null)
      {
        int count;
        count = iCriteria.getNumConditions();
        com.quavanex.PPRNBbase.query.LORDELORCriteriaCondition lordelorCondition = null;
        for (int ctr = 0; ctr < count; ctr++)
        {
          lordelorCondition = iCriteria.getConditionAt(ctr);
          // The name comparison is exact and case-sensitive.
          if ("Object".Equals(lordelorCondition.getAttributeName()))
          {
            portalUidObj = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(lordelorCondition.getOperand());
            break;
          }
        }
      }
      return portalUidObj;
    }
    /// <summary>
    /// Returns the script needed by ScriptQueryObjects
    /// </summary>
    public static System.String getScriptQueryObjects(com.quavanex.PPRNBbase.query.LORDELORCriteria criteria, int maxQueryResults, bool iLastRevisionMode, int iQueryUserMode, int iStartRange, int iEndRange, bool forCount)
    {
      // The query body is appended in execution order, while helper functions are inserted at
      // position 0 as they become needed, so the last one inserted ends up first. JavaScript
      // hoists function declarations, so their order among themselves doesn't matter as long as
      // all of them are in the same script.
      StringBuilder strBuffer = new StringBuilder("");
      // Drives reference resolution in the result columns: RES unless the mode is NONE or ATTR, in
      // which case referenced values stay raw identifiers. The count script builds no result
      // columns, so the value does not matter there.
      int iRefClassQueryUserMode = QUERY_USER_MODE_RES;
      //
      // Add helper functions called by the script
      //
      if (! forCount)
      {
        strBuffer.Append(FUNCTION_ADD_ATTR_HEADERS);
        strBuffer.Append(FUNCTION_ADD_ATTR_VALUES);
        if (iQueryUserMode == QUERY_USER_MODE_NONE || iQueryUserMode == QUERY_USER_MODE_ATTR)
          iRefClassQueryUserMode = QUERY_USER_MODE_NONE;
      }
      strBuffer.Append("  var mySession = Context.SmSession;\n");
      //
      // generate start and end range parameters
      //
      if (!forCount)
      {
        // The range is inclusive and zero-based; an end of -1 means up to the last result.
        strBuffer.Append("  var myStartRange = " + iStartRange + ";\n");
        strBuffer.Append("  var myEndRange = " + iEndRange + ";\n");
      }
      strBuffer.Append("  var myObjectStore = mySession.ObjectStore;\n");
      strBuffer.Append("  var myNewQuery = myObjectStore.NewQuery();\n");
      strBuffer.Append("  var myQueryDef = myNewQuery.QueryDefinition;\n");
      int stMaxQueryResults;
      // add 1 so that we can detect if there are more results than the allowed amount
      stMaxQueryResults = (iEndRange != -1) ? System.Math.Min(maxQueryResults, iEndRange + 1) : maxQueryResults;
      //
      // get classes selected as search input and add them into the query definition
      //
      System.String typeName;
      typeName = criteria.getTypeName();
      if ("##LORDELORSmartNotes##".Equals((System.Object)typeName))
      {
        strBuffer.Append("  var myNotesClassName = mySession.MetaInfo.StdInternalClassNames.Notes;\n");
        strBuffer.Append("  var myClass = mySession.MetaInfo.SmClassByTableName(myNotesClassName);\n");
      }
      else
        strBuffer.Append("  var myClass = mySession.MetaInfo.SmClassByName('" + escapeScriptString(typeName) + "');\n");
      // All later Select, Where and OrderBy entries point at the class through this 'F' role.
      strBuffer.Append("  myQueryDef.Roles.Add(myClass.ClassId, '" + ST_QUERY_ROLE_FIRST + "');\n");
      //
      // Add attributes into the query
      //
      strBuffer.Append("  var myAtts = myClass.Attributes;\n");
      if (forCount)
      {
        // A count needs only one selected column, so no helpers, ranges or result lists are
        // generated for it.
        strBuffer.Append("  myQueryDef.Select.Add('" + ST_ATTR_OBJ_ID + "', '" + ST_QUERY_ROLE_FIRST + "', false);\n");
      }
      else
      {
        strBuffer.Append("  for (var i=0; i<myAtts.Count; i++) {\n");
        strBuffer.Append("    var myAtt = myAtts.Item(i);\n");
        // Same test as IS_HIDDEN_SERVICE_ATTRIBUTE, so the selected columns are those
        // addAttributeHeaders will turn into headers.
        strBuffer.Append("    if (myAtt.Service && (myAtt.Name != '" + ST_ATTR_OBJ_ID + "') && (myAtt.Name != '" + ST_ATTR_CLASS_ID + "') && (myAtt.Name != '" + ST_ATTR_OPER_ID + "'))\n");
        strBuffer.Append("      continue;\n");
        strBuffer.Append("    myQueryDef.Select.Add(myAtt.Name, '" + ST_QUERY_ROLE_FIRST + "', false);\n");
        strBuffer.Append("  }\n");
      }
      int iNumConditions;
      // [Web Design Patch] Get specific information if we are looking for notes
      com.quavanex.PPRNBbase.uid.PortalUID portalUidNotes;
      iNumConditions = criteria.getNumConditions();
      int searchType = criteria.getSearchType();
      // Search type 1 is the quick search: the converted and escaped search string is matched
      // against every character attribute, and the criteria's conditions are not read in this
      // branch.
      if (searchType == 1)
      {
        strBuffer.Insert(0, FUNCTION_ADD_QUICK_CONDITION);
        strBuffer.Append("  addQuickCondition(myQueryDef, myClass, '" + escapeScriptString(convertSearchCharacters(criteria.getSearchString())) + "');\n");
      }
      else if (("##LORDELORSmartNotes##").Equals((System.Object)typeName))
      {
        // For notes, the "Object" condition names the owning object; its "classId#objectId" is
        // split and becomes two conditions on the notes columns joined by 'and'.
        portalUidNotes = getNotesObject(criteria);
        com.quavanex.PPRNBbase.uid.PortalUID portalUid;
        java.util.StringTokenizer portalUidTokenizer;
        System.String classId;
        System.String objectId;
        portalUid = portalUidNotes;
        portalUidTokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
        // An identifier with fewer than two '#'-separated parts cannot name an object, so building
        // the script stops with an exception.
        if (portalUidTokenizer.countTokens() < 2)
          throw new java.lang.Exception("QueryObjects - Notes Unsupported Identifier: " + portalUid.getID());
        classId = portalUidTokenizer.nextToken();
        objectId = portalUidTokenizer.nextToken();
        strBuffer.Append("  myQueryDef.Where.Add('', '" + ST_ATTR_NOTES_CLASS_ID + "', '=', '" + escapeScriptString(classId) + "', false, '" + ST_QUERY_ROLE_FIRST + "');\n");
        strBuffer.Append("  myQueryDef.Where.Add('and', '" + ST_ATTR_NOTES_OBJ_ID + "', '=', '" + escapeScriptString(objectId) + "', false, '" + ST_QUERY_ROLE_FIRST + "');\n");
      }
      else if (iNumConditions > 0)
      {
        // Conditions are copied into three parallel script arrays, each text escaped and each
        // operand given wildcard conversion first; a condition TDM_NAME Like "B*" becomes
        // myCdtnVals[0] = 'B%'.
        strBuffer.Append("  var myCdtnAtts = new Array(" + iNumConditions + ");\n");
        strBuffer.Append("  var myCdtnOps = new Array(" + iNumConditions + ");\n");
        strBuffer.Append("  var myCdtnVals = new Array(" + iNumConditions + ");\n");
        for (int i = 0; i < iNumConditions; i++)
        {
          com.quavanex.PPRNBbase.query.LORDELORCriteriaCondition criteriaCondition;
          criteriaCondition = criteria.getConditionAt(i);
          strBuffer.Append("  myCdtnAtts[" + i + "] = '" + escapeScriptString(criteriaCondition.getAttributeName()) + "';\n");
          strBuffer.Append("  myCdtnOps[" + i + "] = '" + escapeScriptString(criteriaCondition.getOperator()) + "';\n");
          strBuffer.Append("  myCdtnVals[" + i + "] = '" + escapeScriptString(convertSearchCharacters(criteriaCondition.getOperand())) + "';\n");
        }
        // addQuickCondition is also needed here, because the generated addRefClassQuickCondition
        // calls it for its sub-query.
        strBuffer.Insert(0, FUNCTION_ADD_QUICK_CONDITION);
        //
        // Functions to add conditions on attributes
        //
        System.Text.StringBuilder functionAddCondition;
        // getAtt returns NullObject for a name the class lacks, and addCondition then adds nothing
        // for that condition.
        functionAddCondition = new System.Text.StringBuilder("  function getAtt(myAtts, myAttName) {\n" + "    for (var i=0; i<myAtts.Count; i++) {\n" + "      if (myAtts.Item(i).Name == myAttName)\n" + "        return myAtts.Item(i);\n" + "    }\n" + "    return Context.NullObject;\n" + "  }\n");
        // Add function on reference classes ("Created By", ...)
        if (iQueryUserMode == QUERY_USER_MODE_BOTH || iQueryUserMode == QUERY_USER_MODE_ATTR)
          functionAddCondition.Append("  function addRefClassQuickCondition(myObjectStore, myQueryDef, myCdtnAtt, myRefClass, myCdtnVal, multiOp, numCondition) {\n" + "    if (myCdtnVal == '%') {\n" + "      var separator = (numCondition == 0) ? '' : multiOp;\n" + "      myQueryDef.Where.Add(separator, '" + ST_ATTR_OBJ_ID + "', '>', -1, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "    }\n" + "    else {\n" + "      var myNewQuickQuery = myObjectStore.NewQuery();\n" + "      var myQuickQueryDef = myNewQuickQuery.QueryDefinition;\n" + "      myQuickQueryDef.Roles.Add(myRefClass.ClassId, '" + ST_QUERY_ROLE_FIRST + "');\n" + "      myQuickQueryDef.Select.Add('" + ST_ATTR_OBJ_ID + "', '" + ST_QUERY_ROLE_FIRST + "', false);\n" + "      addQuickCondition(myQuickQueryDef, myRefClass, myCdtnVal);\n" + "      myQueryDef.CaseSensitive = " + criteria.getCaseSensitive().ToString().ToLower() + ";\n" + "      myQueryDef.RecordLimit = " + maxQueryResults + ";\n" + "      myNewQuickQuery.Run();\n" + "      var myRecordCount = myNewQuickQuery.QueryResult.RecordCount;\n" + "      if (myRecordCount == 0) {\n" + "        if (multiOp == 'and') {\n" + "          var separator = (numCondition == 0) ? '' : multiOp;\n" + "          myQueryDef.Where.Add(separator, '" + ST_ATTR_OBJ_ID + "', '=', -1, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "        }\n" + "      }\n" + "      else {\n" + "        var myQuickObjects = myObjectStore.ObjectsFromData(myNewQuickQuery.QueryResult, true);\n" + "        for (var i=0; i<myRecordCount; i++) {\n" + "          var myQuickObject = myQuickObjects.Item(i);\n" + "          var separator = '';\n" + "          if (i == 0) {\n" + "            separator += (numCondition == 0) ? '' : multiOp;\n" + "            if ((myRecordCount > 1) && (multiOp == 'and'))\n" + "              separator += ' (';\n" + "          }\n" + "          else\n" + "            separator += 'or';\n" + "          myQueryDef.Where.Add(separator, myCdtnAtt, '=', myQuickObject.ObjectId, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "        }\n" + "      }\n" + "      if ((myRecordCount > 1) && (multiOp == 'and'))\n" + "        myQueryDef.Where.Add(') and', '" + ST_ATTR_OBJ_ID + "', '>', -1, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "    }\n" + "  }\n");
        // The first condition gets an empty separator and later ones the lower-cased multi
        // operator. OBJECT_ID and non-reference attributes pass operator and value through
        // unchanged; references to look-up classes compare the stored identifier directly;
        // references to service classes or missing classes add nothing.
        functionAddCondition.Append("  function addCondition(myObjectStore, myQueryDef, myAtts, myCdtnAtt, myCdtnOp, myCdtnVal, multiOp, numCondition) {\n" + "    var myAtt = getAtt(myAtts, myCdtnAtt);\n" + "    if (myAtt != Context.NullObject) {\n" + "      if (myAtt.Name == '" + ST_ATTR_OBJ_ID + "') {\n" + "        var separator = (numCondition == 0) ? '' : multiOp;\n" + "        myQueryDef.Where.Add(separator, myCdtnAtt, myCdtnOp, myCdtnVal, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "      }\n" + "      else if (myAtt.AttributeType == " + SDT_OBJECT_IDENTIFIER + ") {\n" + "        var myRefClass = mySession.MetaInfo.SmClass(myAtt.ReferencedClassId);\n" + "        if ((myRefClass != Context.NullObject) && (! myRefClass.IsService)) {\n" + "          if ((myRefClass.ClassType == mySession.Constants.ctLookUp) ||\n" + "              (myRefClass.ClassType == mySession.Constants.ctInternalLookUp)) {\n" + "            var separator = (numCondition == 0) ? '' : multiOp;\n" + "            myQueryDef.Where.Add(separator, myCdtnAtt, myCdtnOp, myCdtnVal, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "          }\n");
        // With ATTR or BOTH, references to super, sub or internal classes go through
        // addRefClassQuickCondition. A value of '%' matches any object (OBJECT_ID > -1); otherwise
        // a sub-query finds referenced objects whose character attributes match and adds an 'or'
        // list of their ids, parenthesised when multiOp is 'and' and more than one object matched.
        // No match under 'and' adds OBJECT_ID = -1 so nothing is found; under 'or' nothing is
        // added.
        if (iQueryUserMode == QUERY_USER_MODE_BOTH || iQueryUserMode == QUERY_USER_MODE_ATTR)
          functionAddCondition.Append("          else if ((myRefClass.ClassType == mySession.Constants.ctSuperClass) ||\n" + "                   (myRefClass.ClassType == mySession.Constants.ctSubClass) ||\n" + "                   (myRefClass.ClassType == mySession.Constants.ctInternalClass)) {\n" + "            addRefClassQuickCondition(myObjectStore, myQueryDef, myCdtnAtt, myRefClass, myCdtnVal, multiOp, numCondition);\n" + "          }\n");
        // Closes the reference branches; any attribute that is not an object identifier is
        // compared directly with the given operator and value.
        functionAddCondition.Append("        }\n" + "      }\n" + "      else {\n" + "        var separator = (numCondition == 0) ? '' : multiOp;\n" + "        myQueryDef.Where.Add(separator, myCdtnAtt, myCdtnOp, myCdtnVal, false, '" + ST_QUERY_ROLE_FIRST + "');\n" + "      }\n" + "    }\n" + "  }\n");
        // Placed ahead of addQuickCondition, which was inserted just before, so the whole function
        // block precedes the body.
        strBuffer.Insert(0, functionAddCondition);
        System.String multiOp;
        // Add conditions on attributes
        multiOp = criteria.getMultiOperator().ToLower();
        strBuffer.Append("  for (var i=0; i<myCdtnAtts.length; i++) {\n");
        strBuffer.Append("    addCondition(myObjectStore, myQueryDef, myAtts, myCdtnAtts[i], myCdtnOps[i], myCdtnVals[i], '" + escapeScriptString(multiOp) + "', i);\n");
        strBuffer.Append("  }\n");
      }
      if (! forCount)
      {
        //
        // Add sort attribute if defined
        //
        com.quavanex.PPRNBbase.query.LORDELORCriteriaSort sortCriteria;
        System.String sortOrder;
        // Only the first sort of the criteria is applied; any further sorts are not read.
        sortCriteria = (criteria.getNumSorts() != 0) ? criteria.getSortAt(0) : null;
        if (sortCriteria != null)
        {
          // Ascending is used unless the criteria ask for descending.
          sortOrder = (! sortCriteria.getAscending()) ? "mySession.Constants.obtDescending" : "mySession.Constants.obtAscending";
          strBuffer.Append("  myQueryDef.OrderBy.Add('" + escapeScriptString(sortCriteria.getAttributeName()) + "', 1, " + sortOrder + ", '" + ST_QUERY_ROLE_FIRST + "');\n");
        }
      }
      //
      // Add last revision attribute if needed
      //
      if (iLastRevisionMode)
        strBuffer.Append(ADD_LAST_REVISION_FILTER);
      //
      // Set "Case Sensitive"
      //
      strBuffer.Append("  myQueryDef.CaseSensitive = " + criteria.getCaseSensitive().ToString().ToLower() + ";\n");
      //
      // Set the limited number of returned results.
      //
      strBuffer.Append("  myQueryDef.RecordLimit = " + stMaxQueryResults + ";\n");
      // The run comes after every definition step, since CaseSensitive, RecordLimit, filters and
      // conditions must all be on the query definition before it executes.
      strBuffer.Append("  myNewQuery.Run();\n");
      if (forCount)
      {
        // The count comes back as text such as "Count:42" and is bounded by the record limit set
        // above.
        strBuffer.Append("  Context.Result = 'Count:'+myNewQuery.QueryResult.RecordCount;\n");
      }
      else
      {
        //
        // Get result
        //
        strBuffer.Append("  var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n");
        // Each composite row holds the objects of the query roles; ItemByRole('') below takes the
        // main object of each row.
        strBuffer.Append("  var myObjects = myObjectStore.CompositeObjectsFromData(myNewQuery.QueryResult, true);\n");
        // Process ranging
        strBuffer.Append("  if ((myEndRange == -1) || (myEndRange >= myObjects.Count))\n");
        strBuffer.Append("    myEndRange = myObjects.Count -1;\n");
        strBuffer.Append("  var myRefClassArray = new Array(0);\n");
        // The header pass runs once before any value pass, since it fills myRefClassArray, which
        // every addAttributeValues call reads by column.
        strBuffer.Append("  addAttributeHeaders(myAtts, myRecordList, myRefClassArray, " + iRefClassQueryUserMode + ", true);\n");
        strBuffer.Append("  for (var i=myStartRange; i<=myEndRange; i++) {\n");
        strBuffer.Append("    var myObject = myObjects.Item(i).ItemByRole('');\n");
        strBuffer.Append("    addAttributeValues(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, " + iRefClassQueryUserMode + ", true);\n");
        strBuffer.Append("  }\n");
        strBuffer.Append("  Context.Result = myRecordList;\n");
      }
      strBuffer.Append("  \n");
      return strBuffer.ToString();
    }
    /// <summary>
    /// Returns an Object ID
    /// </summary>
    public static System.String getObjectId(System.String iAdapter, System.String iEnvironment, System.String iType, com.quavanex.catjsystem.catjsyreplica.Instance instance, System.String nickname, System.String extension)
    {
      // Class id 12 and object id 345 give "12#345", the form that the script builders split on
      // '#'.
      System.String nativeObjID = System.Convert.ToString(com.quavanex.PPRNPEWS.utils.LORDELORReplicaServices.getInstanceValue(instance, ST_ATTR_CLASS_ID)) + "#" + System.Convert.ToString(com.quavanex.PPRNPEWS.utils.LORDELORReplicaServices.getInstanceValue(instance, ST_ATTR_OBJ_ID));
      com.quavanex.PPRNBbase.uid.PortalUID uid = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iAdapter, iEnvironment, nativeObjID, iType);
      // A nickname is stored even when empty, but the extension only when it has text.
      if (nickname != null)
        uid.addParameter("Nickname", nickname);
      if (extension != null && extension.Length > 0)
        uid.addParameter("Extension", extension);
      return uid.ToString();
    }
    /// <summary>
    /// Returns the script used by ScriptGetObject
    /// </summary>
    public static System.String getScriptGetObject(com.quavanex.PPRNBbase.uid.PortalUID portalUid, System.String iMask)
    {
      java.util.StringTokenizer tokenizer;
      // The identifier must hold at least class id and object id separated by '#'; they are read
      // in that order below.
      tokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
      if (tokenizer.countTokens() < 2)
        throw new java.lang.Exception("GetObject Unsupported Identifier: " + portalUid.getID());
      // The tree mask keeps referenced values raw and adds the class and display information
      // columns; any other mask resolves references to display values and leaves those columns
      // out.
      int queryUserMode = QUERY_USER_MODE_RES;
      bool isTreeMask = false;
      if ("_TREEMASK".Equals((System.Object)iMask))
      {
        queryUserMode = QUERY_USER_MODE_NONE;
        isTreeMask = true;
      }
      // A missing object makes the script return the text "Error:Object not found!" instead of a
      // record list, so callers have to check the result type.
      return FUNCTION_ADD_ATTR_HEADERS + FUNCTION_ADD_ATTR_VALUES + "  var mySession = Context.SmSession;\n" + "  var myObjectStore = mySession.ObjectStore;\n" + "  var myObject = myObjectStore.RetrieveObject('" + escapeScriptString(tokenizer.nextToken()) + "', '" + escapeScriptString(tokenizer.nextToken()) + "');\n" + "  if (myObject == Context.NullObject)\n" + "    Context.Result='Error:Object not found!';\n" + "  else {\n" + "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "    var myAtts = myObject.Attributes;\n" + "    var myRefClassArray = new Array(0);\n" + "    addAttributeHeaders(myAtts, myRecordList, myRefClassArray, " + queryUserMode + ", " + (isTreeMask ? "true" : "false") + ");\n" + "    addAttributeValues(myAtts, myObject, myRecordList, myObjectStore, myRefClassArray, " + queryUserMode + ", " + (isTreeMask ? "true" : "false") + ");\n" + "    Context.Result = myRecordList;\n" + "  }\n" + "  \n";
    }
    /// <summary>
    /// Returns the script used by ScriptGetDocumentURL
    /// </summary>
    public static System.String getScriptGetDocumentURL(com.quavanex.PPRNBbase.uid.PortalUID portalUid)
    {
      // Class id and object id come from the identifier in that order.
      java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
      if (tokenizer.countTokens() < 2)
        throw new java.lang.Exception("GetDocumentURL Unsupported Identifier: " + portalUid.getID());
      // The script copies the document file from the vault to a new download location and returns
      // "URL:" followed by the location URL and the encoded file name.
      return "  var mySession = Context.SmSession;\n" + "  var myObjectStore = mySession.ObjectStore;\n" + "  var myObject = myObjectStore.RetrieveObject('" + escapeScriptString(tokenizer.nextToken()) + "', '" + escapeScriptString(tokenizer.nextToken()) + "');\n" + "  if (myObject == Context.NullObject)\n" + "    Context.Result='Error:Object not found!';\n" + "  else {\n" + "    var mySmDownloadManager = mySession.GetService('SmartINetUtils.SmDownloadManager');\n" + "    var mySmDownloadInfo = mySmDownloadManager.CreateLocation(0);\n" + "    var myFileName = myObject.Data.ValueAsString('FILE_NAME');\n" + "    myObject.CopyFileFromVault(myFileName, mySmDownloadInfo.FullPath);\n" + "    Context.Result = 'URL:' + mySmDownloadInfo.URL + mySmDownloadManager.EncodeURL(myFileName);\n" + "  }\n" + "  \n";
    }
    /// <summary>
    /// Returns the script used by ScriptExpandObject
    /// </summary>
    public static System.String getScriptExpandObject(com.quavanex.PPRNBbase.uid.PortalUID portalUid, System.String iRelationName, bool iLastRevisionMode)
    {
      java.util.StringTokenizer tokenizer;
      System.String linkRole;
      System.String linkedClassId;
      java.util.StringTokenizer objectPortalUidtokenizer;
      StringBuilder strBuffer;
      // The relation name needs at least three '#'-separated parts; the first is the link role and
      // the second the linked class id, and the rest is not read. The roles "def", "parent" and
      // "rev" are handled on their own; any other role is used as the link class id.
      tokenizer = new java.util.StringTokenizer(iRelationName, "#");
      if (tokenizer.countTokens() < 3)
        throw new java.lang.Exception("ExpandObject Unsupported Relation Name: " + iRelationName);
      linkRole = tokenizer.nextToken();
      linkedClassId = tokenizer.nextToken();
      objectPortalUidtokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
      if (objectPortalUidtokenizer.countTokens() < 2)
        throw new java.lang.Exception("ExpandObject Unsupported Identifier: " + portalUid.getID());
      // The light helpers and the object lookup are shared by every relation role; each branch
      // below continues the if statement with its own else block.
      strBuffer = new StringBuilder("" + FUNCTION_ADD_ATTR_HEADERS_LIGHT + FUNCTION_ADD_ATTR_VALUES_LIGHT + "  var mySession = Context.SmSession;\n" + "  var myObjectStore = mySession.ObjectStore;\n" + "  var myObject = myObjectStore.RetrieveObject('" + escapeScriptString(objectPortalUidtokenizer.nextToken()) + "', '" + escapeScriptString(objectPortalUidtokenizer.nextToken()) + "');\n" + "  if (myObject == Context.NullObject)\n" + "    Context.Result='Error:Object not found!';\n");
      // Children come from RetrieveChildren with no query definition, and each child is loaded
      // again with RetrieveObject so that all light columns have data. The headers come from the
      // class reported by the child list.
      if ("def".Equals((System.Object)linkRole))
        strBuffer.Append("" + "  else {\n" + "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "    var myQueryDef = Context.NullObject;\n" + "    var myChildren = myObject.RetrieveChildren(myQueryDef);\n" + "    if ((myChildren != Context.NullObject) && (myChildren.Count > 0)) {\n" + "      var myCommonClass = mySession.MetaInfo.SmClass(myChildren.ClassId);\n" + "      var myCommonAtts = myCommonClass.Attributes;\n" + "      var myRefClassArray = new Array(0);\n" + "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" + "      for (var i=0; i<myChildren.Count; i++) {\n" + "        var myChild = myChildren.Item(i);\n" + "        var myFullObject = myObjectStore.RetrieveObject(myChild.ClassId, myChild.ObjectId);\n" + "        addAttributeValuesLight(myCommonAtts, myFullObject, myRecordList, myObjectStore, myRefClassArray, true);\n" + "      }\n" + "    }\n" + "    Context.Result = myRecordList;\n" + "  }\n");
      else if ("parent".Equals((System.Object)linkRole))
        strBuffer.Append("" + "  else {\n" + "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "    var myQueryDef = Context.NullObject;\n" + "    var myParents = myObject.RetrieveParents(myQueryDef);\n" + "    if ((myParents != Context.NullObject) && (myParents.Count > 0)) {\n" + "      var myCommonClass = mySession.MetaInfo.SmClass(myParents.ClassId);\n" + "      var myCommonAtts = myCommonClass.Attributes;\n" + "      var myRefClassArray = new Array(0);\n" + "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" + "      for (var i=0; i<myParents.Count; i++) {\n" + "        var myParent = myParents.Item(i);\n" + "        var myFullObject = myObjectStore.RetrieveObject(myParent.ClassId, myParent.ObjectId);\n" + "        addAttributeValuesLight(myCommonAtts, myFullObject, myRecordList, myObjectStore, myRefClassArray, true);\n" + "      }\n" + "    }\n" + "    Context.Result = myRecordList;\n" + "  }\n");
      else if ("rev".Equals((System.Object)linkRole))
        strBuffer.Append("" + "  else {\n" + "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "    var myRevisions = myObject.RetrieveAllRevisions(myObject.SmClass.Attributes);\n" + "    if ((myRevisions != Context.NullObject) && (myRevisions.Count > 0)) {\n" + "      var myCommonClass = mySession.MetaInfo.SmClass(myRevisions.ClassId);\n" + "      var myCommonAtts = myCommonClass.Attributes;\n" + "      var myRefClassArray = new Array(0);\n" + "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" + "      for (var i=0; i<myRevisions.Count; i++) {\n" + "        var myRevision = myRevisions.Item(i);\n" + "        addAttributeValuesLight(myCommonAtts, myRevision, myRecordList, myObjectStore, myRefClassArray, true);\n" + "      }\n" + "    }\n" + "    Context.Result = myRecordList;\n" + "  }\n");
      else
      {
        // A general link is queried with the link class as role 'L' and the linked class as role
        // 'F', selecting only the identifiers needed to load each object again.
        strBuffer.Append("" + "  else {\n" + "    var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "    var myQueryDef = mySession.ObjectStore.NewQueryDefinition();\n" + "    myQueryDef.Roles.Add('" + escapeScriptString(linkRole) + "', '" + ST_QUERY_ROLE_LINK + "');\n" + "    myQueryDef.Roles.Add('" + escapeScriptString(linkedClassId) + "', '" + ST_QUERY_ROLE_FIRST + "');\n" + "    myQueryDef.Select.Add('" + ST_ATTR_OBJ_ID + "', '" + ST_QUERY_ROLE_FIRST + "', false);\n" + "    myQueryDef.Select.Add('" + ST_ATTR_CLASS_ID + "', '" + ST_QUERY_ROLE_FIRST + "', false);\n");
        // The revision filter has to come after myQueryDef is created above and before
        // RetrieveRelations reads it below.
        if (iLastRevisionMode)
          strBuffer.Append(ADD_LATEST_AVAILABLE_REVISION_FILTER);
        strBuffer.Append("    var myChildren = myObject.RetrieveRelations(myQueryDef);\n" + "    if ((myChildren != Context.NullObject) && (myChildren.Count > 0)) {\n" + "      var myCommonClass = mySession.MetaInfo.SmClass(myChildren.ClassId);\n" + "      var myCommonAtts = myCommonClass.Attributes;\n" + "      var myRefClassArray = new Array(0);\n" + "      addAttributeHeadersLight(myCommonAtts, myRecordList, myRefClassArray, true);\n" + "      for (var i=0; i<myChildren.Count; i++) {\n" + "        var myChild = myChildren.Item(i);\n");
        // In revision mode each related object is replaced by its latest available revision before
        // it is loaded again.
        if (iLastRevisionMode)
          strBuffer.Append("        myChild = myChild.RetrieveLastRevisionObject(mySession.Constants.rfLatestAvailable);\n");
        strBuffer.Append("        var myFullObject = myObjectStore.RetrieveObject(myChild.ClassId, myChild.ObjectId);\n" + "        addAttributeValuesLight(myCommonAtts, myFullObject, myRecordList, myObjectStore, myRefClassArray, true);\n" + "      }\n" + "    }\n" + "    Context.Result = myRecordList;\n" + "  }\n");
      }
      return strBuffer.ToString();
    }
    /// <summary>
    /// Returns the script used by ScriptGetRelationTypes
    /// </summary>
    public static System.String getScriptGetRelationTypes(com.quavanex.PPRNBbase.uid.PortalUID portalUid)
    {
      java.util.StringTokenizer tokenizer;
      tokenizer = new java.util.StringTokenizer(portalUid.getID(), "#");
      // The identifier must hold class id and object id separated by '#'.
      if (tokenizer.countTokens() < 2)
        throw new java.lang.Exception("GetRelationTypes Unsupported Identifier: " + portalUid.getID());
      // A revision-managed class first gets a record with ids 0 and name '_3dcRevision'. Each
      // general link then adds a record for the first class related through it, unless that class
      // is a service class; links with no related class add nothing.
      return "   var mySession = Context.SmSession;\n" + "    var myObjectStore = mySession.ObjectStore;\n" + "    var myObject = myObjectStore.RetrieveObject('" + escapeScriptString(tokenizer.nextToken()) + "', '" + escapeScriptString(tokenizer.nextToken()) + "');\n" + "    if (myObject == Context.NullObject)\n" + "      Context.Result='Error:Object not found!';\n" + "    else {\n" + "      var myClass = myObject.SmClass;\n" + "      var mySuperClassId = myClass.SuperClassId;\n" + "      var myGeneralLinks = myClass.GeneralLinks.Classes;\n" + "      var myRecordList = Context.CreateObject('SmRecList.SmRecordList');\n" + "      myRecordList.AddHeader('LinkClassId', -1, myRecordList.Constants.sdtInteger);\n" + "      myRecordList.AddHeader('ClassExtId', -1, myRecordList.Constants.sdtInteger);\n" + "      myRecordList.AddHeader('ClassExtName', 255, myRecordList.Constants.sdtChar);\n" + "      if (myClass.RevisionManaged) {\n" + "        var myRecord = myRecordList.AddRecord();\n" + "        myRecordList.Value('LinkClassId', myRecord) = 0;\n" + "        myRecordList.Value('ClassExtId', myRecord) = 0;\n" + "        myRecordList.Value('ClassExtName', myRecord) = '_3dcRevision';\n" + "      }\n" + "      for (var i=0; i<myGeneralLinks.Count; i++) {\n" + "        var myGeneralLink = myGeneralLinks.Item(i);\n" + "        var myRelatedClasses = myClass.GeneralLinks.GetRelatedClasses(myGeneralLink.ClassId);\n" + "        if ((myRelatedClasses != Context.NullObject) && (myRelatedClasses.Count > 0)) {\n" + "          var myRelatedClass = myRelatedClasses.Item(0);\n" + "          var isOk = (! myRelatedClass.IsService);\n" + "          if (isOk) {\n" + "            var myRecord = myRecordList.AddRecord();\n" + "            myRecordList.Value('LinkClassId', myRecord) = myGeneralLink.ClassId;\n" + "            myRecordList.Value('ClassExtId', myRecord) = myRelatedClass.ClassId;\n" + "            myRecordList.Value('ClassExtName', myRecord) = myRelatedClass.ExternalName;\n" + "          }\n" + "        }\n" + "      }\n" + "      Context.Result = myRecordList;\n" + "    }\n";
    }
  }
}
