using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.ms.vjsharp.lang;
using java.io;
using System;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
/// <summary>
/// The upload's start and its cache: the workspace is the document the dialog is opened with;
/// the settings UploadCacheTmp (true: the upload goes to a file of the folder UploadCacheDir,
/// else to memory) and UploadCacheDir of the repository WorkspaceDBConfig choose where the upload
/// is kept until it is sent.
/// </summary>
public partial class ENOVDocumentCreate
{
static ENOVDocumentCreate()
{
    _trace = CATTrace.getTrace("ENOVDocumentCreate");
}

public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
{
    WSID = StringImpl.createString(CATUtilities.decodeBinary(CATDocumentManager.getDocument(iDialog)));
    CATSetting settings = new CATSetting(iDialog.getSession().getEnv(), false);
    _cacheActivated = settings.getBoolean("WorkspaceDBConfig", "UploadCacheTmp", false);
    _rootCache = settings.getString("WorkspaceDBConfig", "UploadCacheDir", java.lang.System.getProperty("java.io.tmpdir"));
    String separator = java.lang.System.getProperty("file.separator");
    if (!StringImpl.endsWith(_rootCache, separator))
        _rootCache = _rootCache + separator;
    Title = LORDELORAccessFactory.getAccess(iDialog.getSession()).getWNameFromWID(WSID);
    if (Title != null && !StringImpl.equals(Title, ""))
        _DialogFrame.setTitle(_DialogFrame.getNLS("Title", "") + Title);
    _Name.setMaxLength(510);
    if (_trace.isActivated())
        _trace.println("ENOVDocumentCreate.onCreate " + WSID + " cache=" + _cacheActivated + " " + _rootCache);
}

/// <summary>
/// Drops the upload kept: the stream, and the cache file when there is one.
/// </summary>
public virtual void deleteCache()
{
    try
    {
        if (baos != null)
            baos.close();
    }
    catch (IOException e)
    {
        _trace.printStackTrace(e);
    }
    baos = null;
    if (_cacheActivated && temporaryFileName != null)
    {
        new File(temporaryFileName).delete();
        temporaryFileName = null;
    }
}
}
}
