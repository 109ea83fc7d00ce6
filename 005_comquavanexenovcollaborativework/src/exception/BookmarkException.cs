using com.quavanex.catjsystem;
using com.ms.vjsharp.lang;
using java.lang;
using System;

namespace com.quavanex.enovcollaborativeworkspace.exception
{
/**
   * BookmarkException Class.
   *
   * This exception is raised if an error occured while trying to create a
   * bookmark.
   *  
   */
public class BookmarkException : CATError
{
    /**
     * Constructor.
     *
     * @param iFatherError  The Father Error.
     * @param iComponent    The Component Name.
     * @param iMsgId        The Error Message Identifier.
     */
    public BookmarkException(Throwable iFatherError, String iComponent, String iMsgId)
            : base(iFatherError, iComponent, iMsgId)
    {
    }
} /* BookmarkException */
} /* com.quavanex.enovcollaborativeworkspace.exception */
