/*
 * Describes a business-object method that extends DefaultBOObject and serves both the BOMethod and
 * BOExecutable interfaces. It reads exception-handling rules from the XML prototype it inherits:
 * it finds an action node by exception uid and error code. It also creates copies bound to a user
 * execution context. These copies keep the description and the parent from this method.
 */
using System;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.defaultkit.BOEngineImpl
{
    using com.quavanex.BOInterfaces.BODataInterfaces;
    using com.quavanex.catjsystem;

	[JavaInterfaces("2;com/quavanex/corefoundation/BODataInterfaces/BOMethod;com/quavanex/corefoundation/BODataInterfaces/BOExecutable;")]
	public class DefaultBOMethod
		: DefaultBOObject
		, BOMethod
		, BOExecutable
	{
		public DefaultBOMethod(BOuid b_uid, String b_name)
            : base(b_uid, b_name)
		{
		}

        public CATXMLNode getActionOnException(String _name, String code)
		{
            CATXMLNode result = null;
            // Rules sit under an "Exceptions" child of the prototype's first child; without that
            // node the method returns null.
            CATXMLNode catexceptions = getChildNode(_prototype.getFirstChild(), "Exceptions");
            if (catexceptions != null) 
            {
                CATXMLNode[] exceptions = getElements(catexceptions, "exception");
                bool found = false;
                // The found flag ends the outer loop after the first exception whose uid matches,
                // so later exceptions with the same uid are never read.
                for (int i = 0; i < exceptions.Length && !found; i++) 
                {
                    String uidmessage = getAttributeValue(exceptions[i], "uid");
                    if (uidmessage != null && StringImpl.equals(uidmessage, _name)) 
                    {
                        CATXMLNode[] errorcodes = getElements(exceptions[i], "errorcode");
                        // This loop ignores found, so if one exception lists code "42" twice, the
                        // action of the last match is returned.
                        for (int j = 0; j < errorcodes.Length; j++) 
                        {
                            String errorcode = getAttributeValue(errorcodes[j], "code");
                            if (errorcode != null && StringImpl.equals(errorcode, code)) 
                            {
                                result = getChildNode(errorcodes[j], "action");
                                found = true;
                            }
                        }
                    }
                }
            }
            return result;
		}

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public BOForm getInputMask()
		{
            // No input form is defined here, so callers always receive null.
            return null;
		}

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public BOForm getResultMask()
		{
            return null;
		} 

        [JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, String name)
		{
            DefaultBOMethod meth = null;
            // A null uid gets a freshly generated DefaultBOuid instead.
            if (uid != null)
                meth = new DefaultBOMethod(uid, name);
            else
                meth = new DefaultBOMethod(new DefaultBOuid(),name);

            meth.setDescription(getDescription());
            if (ctx != null) 
            {
                meth.setContext(ctx);
                // The copy gets the father this method has in the same context, so it stays under
                // the same parent.
                meth.setFather(ctx, getFather(ctx));
                // Only an explicit context assigns an instance number, and it must be a
                // DefaultBOUserExeContext for the cast to succeed.
                meth.instanciate = ((DefaultBOUserExeContext)ctx).getNewInstanceNumber(getBOuid(), getFather(ctx));
            } 
            else 
            {
                // Without a context, the copy reuses this object's own context and father.
                meth.setContext(_context);
                meth.setFather(_context, getFather(_context));
            }
            return meth;
		}

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
	}
}
