using System;
using java.lang;
using java.text;
using java.util;
using java.io;
using com.ms.vjsharp.cor;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.catjsystem;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// 
	/// <summary> *  The DefaultBOExecutionExceptionResult is an execution result that conveys the information
	/// *  when an uncaught exception occur in a method
	/// </summary>
	/// <wiki>
	/// The DefaultBOExecutionExceptionResult is an execution result that conveys the information when an uncaught exception occur in a method
	/// </wiki>
	/// 
	[JavaInterfaces("1;com/quavanex/corefoundation/BODataInterfaces/BOResult;")]
	public class DefaultBOExecutionExceptionResult : BOResult
	{
		/// <summary>
		/// Wraps an execution exception so it can travel back as an ordinary BOResult; it carries
		/// no outputs and no XML description.
		/// </summary>
		public DefaultBOExecutionExceptionResult(BOExecutionException e)
		{
			_e = e;
		}
		public virtual BOExecutionException getException()
		{
			return _e;
		}
		public virtual BOuid getOrigin()
		{
			return _origin;
		}
		public virtual void setOrigin(BOuid _boProcess)
		{
			_origin = _boProcess;
		}
		public virtual BOuid getSource()
		{
			return _source;
		}
		public virtual void setSource(BOuid _boObject)
		{
			_source = _boObject;
		}
		public virtual BOObject getOutputs()
		{
			return null;
		}
		public virtual int getStatus()
		{
			// This status is fixed at -11 for every exception result, so callers can tell it from
			// a normal result by status alone.
			return -11;
		}
		public virtual System.String getXMLDescription()
		{
			return "";
		}
		/// <summary>
		/// The origin and source stay null until the setters are called.
		/// </summary>
		private BOExecutionException _e;
		private BOuid _origin;
		private BOuid _source;
	}
}
