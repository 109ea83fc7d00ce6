using System;
using com.ms.vjsharp.cor;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.pprnbpersistency
{
	/// <summary>
	/// A document of the persistency: its name, its type (mime type) and its content, held as
	/// bytes or, in stream mode, read through a streamer.
	/// </summary>
	public class DocumentDescription
	{
		private System.String _name;
		private System.String _type;
		private sbyte[] _data;
		private DocumentStreamerIF _streamer;

		public DocumentDescription(System.String iName, System.String iType)
		{
			_name = iName;
			_type = iType;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual System.String getType()
		{
			return _type;
		}

		public virtual void setData(sbyte[] iData)
		{
			_data = iData;
			_streamer = null;
		}

		public virtual sbyte[] getData()
		{
			return _data;
		}

		public virtual void setDocumentStreamer(DocumentStreamerIF iStreamer)
		{
			_streamer = iStreamer;
			_data = null;
		}

		public virtual DocumentStreamerIF getDocumentStreamer()
		{
			return _streamer;
		}

		public virtual bool isStreamMode()
		{
			return _streamer != null;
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
