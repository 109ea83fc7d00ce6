/*
 * Describes the wsdl frontend for the generic FrontendSpec machinery: the name of its implementing
 * class, its short name, a description, and the three command-line options with their help text.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using java.util;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl {
    public class WSDLFrontendSpec : FrontendSpec {
        public const System.String MAPPING_OPTION = "-mapping";

        public const System.String USER_OPTION = "-user";

        public const System.String PASSWORD_OPTION = "-password";

        /// @roseuid 4102F26802A0
        public WSDLFrontendSpec(): base("com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend") {
            _name = "wsdl";
            _validOptions = new HashMap();
            // The value is a {namespace URI}package pair; without it a package name is derived
            // from the declaration URI.
            _validOptions.put(MAPPING_OPTION, "{namespace URI}java.package.name used to determine where to put the generated classes. If omitted, a package name will be automatically generated from the declaration URI");
            _validOptions.put(USER_OPTION, "<username> if the connection requires HTTP authentication");
            _validOptions.put(PASSWORD_OPTION, "<cleartext password> of the user if the connection requires HTTP authentication");
            _description = "Creates a web service model from WSDL and XSD files";
        }
    }
}
