/*
 * Shared string constants naming the contextual workspace actions and the two clipboards used for
 * copy and cut.
 */
using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
  public class ENOVWorkspaceConstants 
  {
    // Contextual action names
    public const System.String COPY_ACTION_NAME = "Copy";
    public const System.String CUT_ACTION_NAME = "Cut";
    public const System.String PASTE_ACTION_NAME = "Paste";
    public const System.String LINK_ACTION_NAME = "Link";
    
    /// <summary>
    /// Copy and cut each get their own clipboard name.
    /// </summary>
    public const System.String COPY_CLIPBOARD = "ClipBoard#1";
    public const System.String CUT_CLIPBOARD  = "ClipBoard#2";
  }
}
