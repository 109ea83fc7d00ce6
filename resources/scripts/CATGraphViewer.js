// The graph viewer's applet in a page (PPRNUIPsn's CATGraphViewer_html): the Java plug-in's tag,
// written in the browser with the applet's parameters. The applet itself is not part of the portal.
function graphViewerJavaAppletVersion() { return "1.3"; }
function graphViewerWinDynamicClsid() { return "clsid:8AD9C840-044E-11D1-B3E9-00805F499D93"; }
function graphViewerWinJavaPluginURL() { return "http://java.sun.com/products/plugin/1.3/jinstall-13-win32.cab"; }
function graphViewerEscape(text) {
  return String(text).replace(/&/g, "&amp;").replace(/"/g, "&quot;").replace(/</g, "&lt;");
}
// Fills the table of that id with the applet's <object>, its parameters given as name, value, ...
function graphViewerRender(id, isLoose, params) {
  var table = document.getElementById(id);
  if (!table) return;
  var type = "application/x-java-applet";
  var tag = "";
  for (var i = 0; i + 1 < params.length; i += 2) {
    if (params[i] == "type") type = params[i + 1];
    else tag += "<param name=\"" + graphViewerEscape(params[i]) + "\" value=\"" + graphViewerEscape(params[i + 1]) + "\">";
  }
  table.innerHTML = "<tr><td><object type=\"" + graphViewerEscape(type) + "\" width=\"100%\" height=\"100%\">" + tag + "</object></td></tr>";
}
