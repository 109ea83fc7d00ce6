/*
 * Signals failures in WEC operations by an integer reason code, optionally wrapping the underlying
 * Throwable that caused them. ToString turns the code into its constant's name and appends the
 * base text and the parent's text. Both printStackTrace overloads print this exception's trace
 * first, then the parent's trace.
 */
using System;

using com.ms.vjsharp.lang;

using java.io;
using java.lang;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec
{

   public class WECException: java.lang.Exception
   {
		/// <summary>
		/// Default reason; ToString also labels any code not listed here, such as 99, as
		/// "UNDEFINED".
		/// </summary>
		public const int UNDEFINED = -1;
		public const int INVALID_FORMAT   = 0;
		public const int INVALID_TYPE     = 5;
		
		public const int SAVE_FAILED     = 10;
		
		public const int RESTORE_FAILED   = 20;
		public const int BOOKMARK_FAILED  = 30;
		public const int DELETE_FAILED	  = 40;

		private int reason = UNDEFINED;
		/// <summary>
		/// Holds the wrapped cause, e.g. a PersistencyException; it stays null when the
		/// one-argument constructor is used.
		/// </summary>
		private Throwable parent = null;

		public WECException (int reason)
		{
			this.reason = reason;
		}

		public WECException (int reason, Throwable parent)
		{
			this.reason = reason;
			this.parent = parent;
		}

		public int getReasonCode() 
		{ 
			return (reason);
		} 

		public override String ToString() 
		{
			StringBuffer b = new StringBuffer ("WECException : ");
			switch (reason)
			{
			case INVALID_FORMAT : 
				b.append ("INVALID_FORMAT");
				break;
			case INVALID_TYPE :
				b.append ("INVALID_TYPE"); 
				break;
			case SAVE_FAILED : 
				b.append ("SAVE_FAILED");
				break;
			case RESTORE_FAILED : 
				b.append ("RESTORE_FAILED");
				break;
			case BOOKMARK_FAILED : 
				b.append ("BOOKMARK_FAILED");
				break;
			case DELETE_FAILED : 
				b.append ("DELETE_FAILED");
				break;
			default : 
				b.append ("UNDEFINED");
				break;
			}
			
			b.append ('\n');
			b.append (base.ToString());
			
			// The parent's text comes after a separator line, so the root cause reads last.
			if (parent != null)
			{
				b.append ("parent error :\n");
				b.append (parent.ToString());
			}
			return (b.ToString());
		} 

		public override void printStackTrace(PrintStream printstream) 
		{ 
			base.printStackTrace(printstream);

			// Without a parent, only this exception's own trace is printed.
			if (parent != null)
			{
				printstream.println("Parent error :"); 
				parent.printStackTrace(printstream); 
			}
		}

		public override void printStackTrace(PrintWriter printwriter) 
		{ 
			base.printStackTrace(printwriter); 
			if(parent != null)
			{ 
				printwriter.println("Parent error :"); 
				parent.printStackTrace(printwriter); 
			} 
		}

		public override Object MemberwiseClone() 
		{
			base.MemberwiseClone();
			return base.MemberwiseClone();
		}

	} // End of class WECException
} // End of package
