/*
 * Drives a remote script engine over SOAP. The constructor appends two path constants to the base
 * address, giving the endpoint passed to invoke and the address handed to SOAPCallFactory.
 * createContext obtains a context handle, execute runs scripts under it, and releaseContext sends
 * it back. The handle field is the shared state; it is set by createContext or setContextID, and
 * execute contacts the server only when it is non-null. Each call builds a fresh ISOAPCall and
 * sends a Hashtable of named parameters with a fixed server object name and namespace.
 */
using System;
using com.quavanex.catjsystem.catjsymonitor;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.net;
using java.util;


namespace com.jalvovan.client.api.embeddedscripts.soap
{
	[JavaInterfaces("1;com/jalvovan/client/api/embeddedscripts/IConnectionModel;")]
    public class ConnectionModel : IConnectionModel
    {
         public ConnectionModel(string targetURL) 
         {
             targetObjectURI = null;
             url = null;
             JalvovanContextID = null;
             serverObjectName = "SmartESEngine";
             methodNameNSURI = "http://www.jalvovan.com/dev/ns/iplatform/embeddedscripts";
             // The embedded-scripts address becomes both targetObjectURI and the parsed URL that
             // every invoke targets.
             this.setTargetURL(
				new StringBuffer().append(targetURL).append(SOAPConstants.URL_EMBEDDEDSCRIPTS).ToString());
			 // This second address is only what SOAPCallFactory receives when creating each call
			 // object.
			 UploadManagerURL =
			 	new StringBuffer().append(targetURL).append(SOAPConstants.URL_UPLOAD).ToString();
         }
        
         public virtual void setContextID(string contextID)
         {
             JalvovanContextID = contextID;
         }


        private void setTargetURL(string targetURL)
        {
            targetObjectURI = targetURL;
            // The address is logged at trace level 1 before parsing, so a malformed one still
            // shows in the trace.
            if (_trace.isTracing(1))
            {
                _trace.traceText(
					new StringBuffer().append("======> Connecting to: ")
									  .append(targetObjectURI).ToString());
            }
            // java.net.URL rejects a malformed address with an exception, which aborts the
            // constructor.
            url = new URL(targetURL);
        }
        
        public virtual string createContext(string connectionString) 
        {
            ISOAPCall soapCall = null;
            object result = null;
            string methodName = "CreateContext";    
            // A new call object is made per request; none is kept between calls.
            soapCall = SOAPCallFactory.getSOAPCall(UploadManagerURL);      
            Hashtable methodParams = new Hashtable();
            methodParams.put("ConnectionString", connectionString);
            result = soapCall.invoke(url, serverObjectName, methodName, methodNameNSURI, methodParams);
            // A null reply keeps the previous handle, which is then returned. A reply that is not
            // a string fails the cast.
            if (result != null)
                JalvovanContextID = (string) result;
   
            return JalvovanContextID;
        }
        
        
        public virtual void releaseContext() 
        {
            ISOAPCall soapCall = null;
            object result = null;            
            string methodName = "ReleaseContext";

            Hashtable methodParams = new Hashtable();
            // The current handle is sent even when null, and the field keeps its value after the
            // call.
            methodParams.put("ContextHandle", JalvovanContextID);
            
            soapCall = SOAPCallFactory.getSOAPCall(UploadManagerURL);
            result = soapCall.invoke(url, serverObjectName, methodName, methodNameNSURI, methodParams);
        }
        
        
        public virtual object execute(string scriptLang, string script, Parameter[] @params) 
        {
            ISOAPCall soapCall = null;
            object result = null;           
            string methodName = "Execute";
        		// Without a handle the method returns null and sends nothing, which callers cannot
        		// tell apart from a server reply of null.
        		if (JalvovanContextID != null)
        		{
        			Hashtable methodParams = new Hashtable();          	    
        			methodParams.put("ContextHandle", JalvovanContextID);
        			methodParams.put("ScriptLanguage", scriptLang);
        			methodParams.put("Script", script);
        			// With no parameters the "Params" key is left out entirely rather than sent
        			// empty.
        			if (@params != null)
                        methodParams.put("Params", @params);
       	        	soapCall = SOAPCallFactory.getSOAPCall(UploadManagerURL);
        		    result = soapCall.invoke(url, serverObjectName, methodName, methodNameNSURI, methodParams);
    
        			return result;
        		}
            
            return null;
        }


        [JavaThrownExceptions("1;java/lang/Exception;")]
        static ConnectionModel()
        {
            unchecked
            {
                // Obtained once per class, so every instance traces through the same monitor.
                _trace = CATJSYMonitorFactory.getMonitor("LORDELORStsmartletsLight");
            }
        }

        private static CATIMonitor _trace;
        private string targetObjectURI;
        private URL url;
        private string JalvovanContextID;
        private string serverObjectName;
        private string methodNameNSURI;
		private string UploadManagerURL;
    }
}
