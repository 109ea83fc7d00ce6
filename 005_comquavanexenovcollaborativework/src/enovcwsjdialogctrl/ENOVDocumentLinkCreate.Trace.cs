/*
 * Sets up the class's trace under its own name and one workspace notification that all instances
 * share, once before first use.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
public partial class ENOVDocumentLinkCreate
{
static ENOVDocumentLinkCreate()
{
    _trace = com.quavanex.catjsystem.CATTrace.getTrace("ENOVDocumentLinkCreate");
    _updateWsNotification = new ENOVWorkspaceNotification();
}
}
}
