using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsysso;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
	/// <summary>
	/// The binary columns of the workspace database (a workspace's ACL, a document's content) as
	/// their records give them: Base64 text.
	/// </summary>
	public class ENOVBLOBUtil
	{
		private bool _debug;

		public ENOVBLOBUtil(bool iDebug)
		{
			_debug = iDebug;
		}

		/// <summary>
		/// A stream over the bytes of the column's text; an empty stream for no text.
		/// </summary>
		public virtual java.io.ByteArrayInputStream Decode_in_FileInputStream1Time(System.String iBlob)
		{
			sbyte[] bytes = (iBlob != null && iBlob.Length > 0) ? CATBase64Utils.decode(iBlob) : new sbyte[0];
			if (_debug)
				java.lang.System.err.println("ENOVBLOBUtil: " + bytes.Length + " bytes");
			return new java.io.ByteArrayInputStream(bytes);
		}

		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
