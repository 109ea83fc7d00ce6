using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjdbc
{
	/// <summary>
	/// The bytes of a binary column, as read from a result set, kept in memory: a stream from
	/// setBinaryStream writes over them from the position given and extends them past their end.
	/// A change is not sent back to the database; a binary value is stored through a
	/// PreparedStatement parameter.
	/// </summary>
	public class Blob
	{
		private System.IO.MemoryStream _bytes;

		internal Blob(byte[] iBytes)
		{
			_bytes = new System.IO.MemoryStream();
			_bytes.Write(iBytes, 0, iBytes.Length);
		}

		/// <summary>
		/// A stream writing from byte iPosition (counted from 1 as in java.sql; 0 is the start
		/// too).
		/// </summary>
		[JavaThrownExceptions("1;java/sql/SQLException;")]
		public virtual java.io.OutputStream setBinaryStream(long iPosition)
		{
			if (iPosition < 0 || iPosition > _bytes.Length + 1)
				throw new java.sql.SQLException("Position out of range: " + iPosition, "22003");
			_bytes.Position = System.Math.Max(0, iPosition - 1);
			return new BlobOutputStream(_bytes);
		}

		private class BlobOutputStream : java.io.OutputStream
		{
			private System.IO.MemoryStream _bytes;

			public BlobOutputStream(System.IO.MemoryStream iBytes)
			{
				_bytes = iBytes;
			}

			public override void write(int b)
			{
				_bytes.WriteByte((byte) b);
			}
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
