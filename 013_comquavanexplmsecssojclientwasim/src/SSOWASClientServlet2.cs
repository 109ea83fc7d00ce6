/*
 * Builds an LTPA cookie string for the current session. It looks for a cookie named LtpaToken in
 * the session's persistent CATCookies property, or in the volatile one when that is absent.
 * Without such a cookie it falls back to the volatile SSOToken property.
 */
using com.quavanex.catjsystem;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.quavanex.plmsecssojclient.wasimpl
{
    public partial class SSOWASClientServlet2 : CATServlet
    {
        private string getLtpaToken()
        {
            CATSession currentSession = CATSession.getCurrentSession();
            CATCookie[] cookies = (CATCookie[])currentSession.getProperty("CATCookies");
            // Volatile cookies are read only when the persistent property is missing.
            if (cookies == null)
            {
                cookies = (CATCookie[])currentSession.getVolatileProperty("CATCookies");
            }
            if (cookies != null)
            {
                int i = 0;
                while (i < cookies.Length)
                {
                    if (!cookies[i].getName().Equals("LtpaToken"))
                    {
                        i++;
                        continue;
                    }
                    // E.g. value "abc" with domain "dom" and no path gives
                    // "LtpaToken=abc;Domain=dom;Path=/".
                    string token = new StringBuffer().append("LtpaToken=").append(cookies[i].getValue()).ToString();
                    if (cookies[i].getDomain() != null)
                    {
                        token = token + ";Domain=" + cookies[i].getDomain();
                    }
                    if (cookies[i].getPath() != null)
                    {
                        token = token + ";Path=" + cookies[i].getPath();
                        return token;
                    }
                    token += ";Path=/";
                    return token;
                }
            }
            // Reached when no LtpaToken cookie exists; the result may be null.
            return (string)currentSession.getVolatileProperty("SSOToken");
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        public SSOWASClientServlet2()
        {
        }
    }
}
