namespace com.jalvovan.client.api.embeddedscripts.soap;

using java.net;
using java.util;

/**
 * Object to send the SOAP request and retrieve the SOAP response.
 */
public interface ISOAPCall
{
  /** Invokes the SOAP service.
   * <br>
   * @param serverURL the location of the server
   * @param serverObjectName name of the remote object
   * @param methodName name of the method to invoke
   * @param methodNameNSURI URI of the NameSpace that contains the remote object
   * @param params array of parameters to pass to the remote call
   * @return getObject message - the response sent by the SOAP service
   * @exception SOAPException
  */
  object invoke (URL serverURL, string serverObjectName, string methodName, string methodNameNSURI, Hashtable @params);
}
