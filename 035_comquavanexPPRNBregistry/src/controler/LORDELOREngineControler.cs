using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.controler.interfaces.type;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.controler
{
	/// <summary>
	/// The engine that asks the web service of an adapter, with the token its session got at logon:
	/// the environments (packages) and types (classes) it offers, the attributes of a type, the
	/// objects under an object. A service that can't be reached or that answers no result is
	/// reported as a CATPPRCtrlError.
	/// </summary>
	public class LORDELOREngineControler
	{
		private const System.String COMPONENT = "PPRNBregistry";
		private static readonly LORDELOREngineControler _engine = new LORDELOREngineControler();

		public static LORDELOREngineControler getPPRWSEngine()
		{
			return _engine;
		}

		/// <summary>
		/// The session's token for the adapter, which it got when the adapter was started.
		/// </summary>
		private SessionToken getToken(CATSession iSession, System.String iAdapter)
		{
			SessionToken token = WSRegisterManager.getRegisterManager(iSession).getSessionToken(iAdapter);
			if (token == null)
				throw new CATPPRCtrlError(new java.lang.Exception("The adapter " + iAdapter + " is not started"), COMPONENT, "adapter_not_started");
			return token;
		}

		/// <summary>
		/// The web service of the adapter.
		/// </summary>
		private IPPRGenericServices2 getService(CATSession iSession, System.String iAdapter)
		{
			System.String name = WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(iAdapter);
			try
			{
				return (IPPRGenericServices2) CATServiceManager.getInstance().findService(name);
			}
			catch (CATServiceException e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "service_error");
			}
		}

		private static void check(Status iStatus, System.Object iResult)
		{
			if (iResult == null)
				throw new CATPPRCtrlError(new java.lang.Exception((iStatus != null) ? iStatus.getStatus() : "no status"), COMPONENT, "service_error");
		}

		public virtual PPRNLSStringArrayIF getEnvironmentList(CATSession iSession, System.String iAdapter)
		{
			SessionToken token = getToken(iSession, iAdapter);
			IPPRGenericServices2 service = getService(iSession, iAdapter);
			PackageDefinitionArrayHolder holder = new PackageDefinitionArrayHolder();
			try
			{
				check(service.getPackagesDefinition(token, holder), holder.getValue());
			}
			catch (CATServiceException e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "service_error");
			}
			PackageDefinition[] packages = holder.getValue();
			System.String[] names = new System.String[packages.Length];
			System.String[] aliases = new System.String[packages.Length];
			for (int i = 0; i < packages.Length; i++)
			{
				names[i] = packages[i].getIdentifier().getName();
				aliases[i] = packages[i].getAlias();
			}
			return new PPRNLSStringArray(names, aliases, false);
		}

		/// <summary>
		/// The types of the environment: the service lists them for its "default" mode, each as
		/// its alias and the bytes of its name.
		/// </summary>
		public virtual PPRNLSStringArrayIF getTypeList(CATSession iSession, System.String iAdapter, System.String iEnvironment)
		{
			SessionToken token = getToken(iSession, iAdapter);
			IPPRGenericServices2 service = getService(iSession, iAdapter);
			ClassIdentifierArrayHolder holder = new ClassIdentifierArrayHolder();
			try
			{
				check(service.getClassesShortDefinition(token, new PackageIdentifier[] { new PackageIdentifier("default", com.ms.vjsharp.lang.StringImpl.getBytes(iEnvironment)) }, holder), holder.getValue());
			}
			catch (CATServiceException e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "service_error");
			}
			ClassIdentifier[] classes = holder.getValue();
			System.String[] names = new System.String[classes.Length];
			System.String[] aliases = new System.String[classes.Length];
			for (int i = 0; i < classes.Length; i++)
			{
				names[i] = com.ms.vjsharp.lang.StringImpl.createString(classes[i].getpkID());
				aliases[i] = classes[i].getName();
			}
			return new PPRNLSStringArray(names, aliases, false);
		}

		/// <summary>
		/// The attributes of the type in the environment, into the holder (a class named
		/// environment + type).
		/// </summary>
		public virtual void getAttributesDefinition(CATSession iSession, System.String iAdapter, System.String iEnvironment, System.String iType, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			SessionToken token = getToken(iSession, iAdapter);
			IPPRGenericServices2 service = getService(iSession, iAdapter);
			try
			{
				check(service.getAttributesDefinition(token, new ClassIdentifier(iType, com.ms.vjsharp.lang.StringImpl.getBytes(iEnvironment)), null, iModeClause, oAttributes), oAttributes.getValue());
			}
			catch (CATServiceException e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "service_error");
			}
		}

		/// <summary>
		/// The objects under the object by the relation, down so many levels, filtered by the
		/// criteria (none: all), as rows.
		/// </summary>
		public virtual WSDatasResultSet expandObject(CATSession iSession, PortalUID iStartObject, System.String iRelation, LORDELORCriteria iFilter, int iNumberOfLevels, int iDirection)
		{
			SessionToken token = getToken(iSession, iStartObject.getAdapter());
			IPPRGenericServices2 service = getService(iSession, iStartObject.getAdapter());
			Identifier identifier = new Identifier();
			identifier.setIdentifier(com.ms.vjsharp.lang.StringImpl.getBytes(iStartObject.ToString()));
			LORDELORCriteria filter = (iFilter != null) ? iFilter : new LORDELORCriteria();
			ReplicaHolder holder = new ReplicaHolder();
			try
			{
				check(service.expandObject(token, identifier, iRelation, new DirEnum(), new SelectExpression(LORDELORCriteria.getXmlApplication().getXml(filter, false)), iNumberOfLevels, holder), holder.getValue());
			}
			catch (CATServiceException e)
			{
				throw new CATPPRCtrlError(e, COMPONENT, "service_error");
			}
			return new WSDatasResultSet(holder.getValue());
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
