/*
 * Answers query-criteria requests (environment lists, type lists, attribute definitions and
 * quick-search type lists) by forwarding them to the engine from
 * LORDELOREngineControler.getPPRWSEngine(), passing the adapter name that the subclass supplies
 * through getAdapter(). Each request first checks its inputs with the assert methods, which trace
 * and throw CATPPRAccessError when an input is null. Engine CATPPRCtrlError failures are traced
 * and rewrapped as CATPPRAccessError, with a message key under "PPRNUIQuery" and numbered
 * parameters naming the adapter, environment and type involved. Quick-search types pack
 * environment and type into one "env#type" string, and getQuickSearchEnvironmentAndType splits
 * that string back into its two parts. The case-sensitivity and count capability answers are
 * constants.
 */
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	[JavaInterfaces("3;com/quavanex/PPRNBbase/interfaces/LORDELORCriteriaModelIF;com/quavanex/PPRNBbase/interfaces/LORDELORCriteriaModelCaseSensitiveIF;com/quavanex/PPRNBbase/interfaces/LORDELORCriteriaModelCountIF;")]
	public abstract class LORDELORCriteriaWSModel : LORDELORCriteriaModelIF, LORDELORCriteriaModelCaseSensitiveIF, LORDELORCriteriaModelCountIF
	{
		/// <summary>
		/// A single static monitor shared by every instance; the text traces are written only when
		/// isTracing(1) is true, while exceptions are traced unconditionally.
		/// </summary>
		public static CATIMonitor _trace = CATMonitorManager.getMonitor("LORDELORCriteriaWSModel");
		/// <summary>
		/// Subclasses supply the adapter name sent with every engine call; a null value makes each
		/// query method stop in assertAdapter before the engine is contacted.
		/// </summary>
		public abstract string getAdapter();
		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual void assertAdapter()
		{
			if (getAdapter() == null)
			{
				// The inner Exception only records the failing method's name; "no_adapter_error"
				// is the message key reported under "PPRNUIQuery".
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(new java.lang.Exception("LORDELORCriteriaWSModel.assertAdapter"), "PPRNUIQuery", "no_adapter_error");
				_trace.traceException("LORDELORCriteriaWSModel.assertAdapter", catpprAccessError);
				throw catpprAccessError;
			}
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual void assertEnvironment(string env)
		{
			if (env == null)
			{
				// Raised with key "no_env_error" when the caller has not chosen an environment.
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(new java.lang.Exception("LORDELORCriteriaWSModel.assertEnvironment"), "PPRNUIQuery", "no_env_error");
				_trace.traceException("LORDELORCriteriaWSModel.assertEnvironment", catpprAccessError);
				throw catpprAccessError;
			}
		}
		[JavaFlags(4)]
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual void assertType(string type)
		{
			if (type == null)
			{
				// Raised with key "no_type_error" when the caller has not chosen a type.
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(new java.lang.Exception("LORDELORCriteriaWSModel.assertType"), "PPRNUIQuery", "no_type_error");
				_trace.traceException("LORDELORCriteriaWSModel.assertType", catpprAccessError);
				throw catpprAccessError;
			}
		}
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual PPRNLSStringArrayIF getEnvironmentList(CATSession iSession)
		{
			if (_trace.isTracing(1))
				_trace.traceText("LORDELORCriteriaWSModel.getEnvironmentList()");
			PPRNLSStringArrayIF envListIF = null;
			// Runs outside the try block, so a missing adapter surfaces as "no_adapter_error"
			// rather than being reported as "env_error".
			this.assertAdapter();
			try
			{
				envListIF = LORDELOREngineControler.getPPRWSEngine().getEnvironmentList(iSession, this.getAdapter());
			}
			catch (CATPPRCtrlError catpprCtrlError)
			{
				_trace.traceException("LORDELORCriteriaWSModel.getEnvironmentList", catpprCtrlError);
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(catpprCtrlError, "PPRNUIQuery", "env_error");
				// Parameter 1 carries the adapter name so the error message can say which adapter
				// failed.
				catpprAccessError.setParameter(1, this.getAdapter());
				throw catpprAccessError;
			}
			return envListIF;
		}
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual PPRNLSStringArrayIF getTypeList(CATSession iSession, string selectedEnvironment)
		{
			if (_trace.isTracing(1))
				_trace.traceText("LORDELORCriteriaWSModel.getTypeList(" + selectedEnvironment + ")");
			PPRNLSStringArrayIF typeListIF = null;
			this.assertAdapter();
			// Both the adapter and the environment must be non-null before the engine is asked for
			// types.
			this.assertEnvironment(selectedEnvironment);
			try
			{
				typeListIF = LORDELOREngineControler.getPPRWSEngine().getTypeList(iSession, this.getAdapter(), selectedEnvironment);
			}
			catch (CATPPRCtrlError catpprCtrlError)
			{
				_trace.traceException("LORDELORCriteriaWSModel.getTypeList(" + selectedEnvironment + ")", catpprCtrlError);
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(catpprCtrlError, "PPRNUIQuery", "types_error");
				catpprAccessError.setParameter(1, this.getAdapter());
				// Parameter numbering matches the call arguments: 1 is the adapter, 2 is the
				// environment.
				catpprAccessError.setParameter(2, selectedEnvironment);
				throw catpprAccessError;
			}
			return typeListIF;
		}
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string selectedEnvironment, string selectedType, string iMask)
		{
			if (_trace.isTracing(1))
				_trace.traceText("LORDELORCriteriaWSModel.getAttributesDefinition(" + selectedEnvironment + "," + selectedType + "," + iMask + ")");
			this.assertAdapter();
			this.assertEnvironment(selectedEnvironment);
			this.assertType(selectedType);
			// The engine call fills this holder as an out parameter; it is read only after the
			// call succeeds, when it is wrapped into PPRWSAttributesDefinition.
			ReplicaHolder replicaHolder = new ReplicaHolder();
			// A null mask falls back to the "QUERY" mode clause; any other mask is passed through
			// unchanged.
			ModeClause modeClause = iMask == null ? new ModeClause("QUERY") : new ModeClause(iMask);
			try
			{
				LORDELOREngineControler.getPPRWSEngine().getAttributesDefinition(iSession, this.getAdapter(), selectedEnvironment, selectedType, modeClause, replicaHolder);
			}
			catch (CATPPRCtrlError catpprCtrlError)
			{
				_trace.traceException("LORDELORCriteriaWSModel.getAttributesDefinition(" + selectedEnvironment + "," + selectedType + ")", catpprCtrlError);
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(catpprCtrlError, "PPRNUIQuery", "attributes_error");
				catpprAccessError.setParameter(1, this.getAdapter());
				catpprAccessError.setParameter(2, selectedEnvironment);
				catpprAccessError.setParameter(3, selectedType);
				throw catpprAccessError;
			}
			PPRWSAttributesDefinition attributesDefinition = new PPRWSAttributesDefinition(replicaHolder, selectedEnvironment, selectedType);
			return attributesDefinition;
		}
		[JavaFlags(4)]
		public virtual string getQuickSearchType(string environment, string type) => "" + environment + "#" + type;
		[JavaFlags(4)]
		public virtual string getQuickSearchNLSType(bool prefixWithEnv, string environment, string type) => this.getQuickSearchNLSType(prefixWithEnv, environment, environment, type);
		[JavaFlags(4)]
		public virtual string getQuickSearchNLSType(bool prefixWithEnv, string iEnv, string envNls, string typeNls)
		{
			StringBuffer stringBuffer = new StringBuffer("");
			// The environment's display name is prefixed only when asked and the internal name is
			// not "default", e.g. ("shop","Shop","Part") gives "Shop Part", while
			// ("default","Default","Part") gives just "Part".
			if (prefixWithEnv && !StringImpl.equals("default", iEnv))
			{
				stringBuffer.append(envNls);
				stringBuffer.append(" ");
			}
			stringBuffer.append(typeNls);
			return stringBuffer.ToString();
		}
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual PPRNLSStringArrayIF getQuickSearchTypeList(CATSession iSession)
		{
			Vector typeVector = new Vector();
			Vector nlsVector = new Vector();
			PPRNLSStringArrayIF envListIF = null;
			assertAdapter();
			try
			{
				envListIF = LORDELOREngineControler.getPPRWSEngine().getEnvironmentList(iSession, this.getAdapter());
			}
			catch (CATPPRCtrlError catpprCtrlError)
			{
				_trace.traceException("LORDELORCriteriaWSModel.getQuickSearchTypeList", catpprCtrlError);
				CATPPRAccessError catpprAccessError = new CATPPRAccessError(catpprCtrlError, "PPRNUIQuery", "env_error");
				catpprAccessError.setParameter(1, this.getAdapter());
				throw catpprAccessError;
			}
			// A null environment list leaves both vectors empty, so an empty array is returned.
			if (envListIF != null)
			{
				PPRNLSStringArrayIF typeListIF = null;
				string environment = null;
				int envCount = envListIF.getNameCount();
				// With a single environment the display names omit the environment prefix; with
				// two or more, each type's display name carries its environment so identical type
				// names stay distinguishable.
				bool prefixWithEnv = envCount > 1;
				for (int envIndex = 0; envIndex < envCount; envIndex++)
				{
					environment = envListIF.getInternalName(envIndex);
					// Environments with a null internal name are skipped and contribute no types.
					if (environment != null)
					{
						try
						{
							// A failure for any one environment aborts the whole list; entries
							// already collected for earlier environments are discarded with the
							// thrown error.
							typeListIF = LORDELOREngineControler.getPPRWSEngine().getTypeList(iSession, this.getAdapter(), environment);
						}
						catch (CATPPRCtrlError catpprCtrlError)
						{
							_trace.traceException("LORDELORCriteriaWSModel.getQuickSearchTypeList env=" + environment, catpprCtrlError);
							CATPPRAccessError catpprAccessError = new CATPPRAccessError(catpprCtrlError, "PPRNUIQuery", "types_error");
							catpprAccessError.setParameter(1, this.getAdapter());
							catpprAccessError.setParameter(2, environment);
							throw catpprAccessError;
						}
						if (typeListIF != null)
						{
							for (int typeIndex = 0; typeIndex < typeListIF.getNameCount(); typeIndex++)
							{
								// typeVector and nlsVector are appended together, so index i in
								// both refers to the same type.
								typeVector.addElement(this.getQuickSearchType(environment, typeListIF.getInternalName(typeIndex)));
								// Display names are resolved per entry through the session: the
								// environment's by envIndex and the type's by typeIndex.
								nlsVector.addElement(this.getQuickSearchNLSType(prefixWithEnv, environment, envListIF.getNLSName(iSession, envIndex), typeListIF.getNLSName(iSession, typeIndex)));
							}
						}
					}
				}
			}
			// The internal-name vector holds "env#type" keys and the NLS vector holds the matching
			// display strings.
			return new PPRNLSStringArray(typeVector, nlsVector);
		}
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual string[] getQuickSearchEnvironmentAndType(CATSession iSession, string iQuickSearchType)
		{
			string[] environmentAndType = null;
			if (iQuickSearchType != null)
			{
				// Splits at the first "#", so "a#b#c" gives ["a", "b#c"]; a null input or one with
				// no "#" returns null.
				int separatorIndex = StringImpl.indexOf(iQuickSearchType, "#");
				if (separatorIndex != -1)
				{
					environmentAndType = new string[2];
					environmentAndType[0] = StringImpl.substring(iQuickSearchType, 0, separatorIndex);
					environmentAndType[1] = StringImpl.substring(iQuickSearchType, separatorIndex + 1);
				}
			}
			return environmentAndType;
		}
		// Implementation of LORDELORCriteriaModelCaseSensitiveIF
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual bool isCaseSensitive(CATSession iSession, string iEnvironment, string iType, string iMask)
		{
			// Reports case-insensitive matching for every environment, type and mask.
			bool caseSensitive = false;
			return caseSensitive;
		}
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual bool supportsCaseSensitivitySetting(CATSession iSession, string iEnvironment, string iType, string iMask)
		{
			// Reports that case sensitivity cannot be changed, for any arguments.
			bool supportsSetting = false;
			return supportsSetting;
		}
		// Implementation of LORDELORCriteriaModelCountIF
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual bool supportsCount(CATSession iSession, string iEnvironment, string iType, string iMask)
		{
			// Reports that counting is supported for every environment, type and mask.
			bool countSupported = true;
			return countSupported;
		}
	}
}
