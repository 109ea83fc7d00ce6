/*
 * Holds one file name and rejects null at construction, so getFileName never returns null.
 */
using com.ms.vjsharp.cor;
using java.io;
using java.lang;
using java.net;
using java.util;


namespace com.jalvovan.client.api.embeddedscripts.soap
{
    public class AttachedFile 
    {
        public AttachedFile(string filename)
        {
            this.filename = null;
            if (filename == null) {
                // Failing here leaves no instance, so a null name can never be stored.
                throw new NullPointerException("File Name is null");
            }
            this.filename = filename;
        }
    
        public virtual string getFileName() 
        {
    	    return filename;
        }

        string filename;
    }
}
