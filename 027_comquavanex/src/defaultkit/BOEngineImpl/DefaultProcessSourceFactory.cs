/*
 * Interface that supplies Java input streams for process sources, looked up either by file name or
 * by uid.
 */
namespace com.quavanex.defaultkit.BOEngineImpl
{
	
	using System;
	
	[com.ms.vjsharp.cor.JavaInterface]
	public interface DefaultProcessSourceFactory
	{
		java.io.InputStream  getFile(System.String _file);
		java.io.InputStream  getSource(System.String uid);
	}
}
