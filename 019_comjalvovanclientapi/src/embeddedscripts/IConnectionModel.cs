namespace com.jalvovan.client.api.embeddedscripts;

using com.jalvovan.client.api.embeddedscripts.soap;

/**
 * EmbeddedScripts
 */
public interface IConnectionModel {
  /** Create a Context instance */
  string createContext(string connectionString);

  /** Free context */
  void releaseContext();

  /** Set the Context ID */
  void setContextID(string contextID);

  /** Execute a script with the specified language and parameters on the server. */
  object execute(string scriptLang, string script, Parameter[] @params);
}
