/*
 * Holds the dialog text fields for the login and cookie settings of single sign-on, together with
 * a setting manager and the repository name "SSOConfig". The fields are public so the dialog can
 * reach them, and the class defines no behaviour of its own beyond that state.
 */
namespace com.quavanex.catjsystem.catjsyadmin {

  public class CATSSOConfig {

    public com.quavanex.catjdialog.CATTextField _CATLoginDirectoryAccessImpl;
    public com.quavanex.catjdialog.CATTextField _CATLoginCryptImpl;
    public com.quavanex.catjdialog.CATTextField _CATLoginSecurityManagerCredential;
    public com.quavanex.catjdialog.CATTextField _CATLoginCookieDomain;
    public com.quavanex.catjdialog.CATTextField _CATLoginCookiePath;
    public com.quavanex.catjdialog.CATTextField _CATLoginCookieSecure;
    public com.quavanex.catjdialog.CATTextField _CATLoginCookieMaxAge;
    public com.quavanex.catjdialog.CATTextField _CATLoginCookieVersion;
    public com.quavanex.catjdialog.CATTextField _CATLoginCustomServlet;

    private CATSetting _settings;

    /// <summary>
    /// The name of the settings repository that this configuration refers to.
    /// </summary>
    private readonly string repoSSO = "SSOConfig";

    public CATSSOConfig() {
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone() {
      com.ms.vjsharp.lang.ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString() {
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
  }
}
