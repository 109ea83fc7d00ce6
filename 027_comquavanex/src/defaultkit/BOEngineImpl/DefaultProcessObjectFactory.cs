/*
 * Loads and caches process and method prototypes that are described in XML. On a cache miss,
 * getPrototype reads "Tasks/<uid>.xml" through the process manager's input-stream access. It picks
 * a class from the root tag, the requested type and the grammar version, attaches the parsed
 * description, and caches the object under its UID string. deref searches the prototype table
 * first and then the instance table. unref detaches a prototype from its father or drops an
 * instance. The synchronized methods lock on the factory, so calls made through them touch the
 * tables one caller at a time.
 */
using System;
using System.Collections;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;
using System.IO;
using System.Runtime.CompilerServices;
using com.quavanex.catjsystem;

namespace com.quavanex.defaultkit.BOEngineImpl {
public partial class DefaultProcessObjectFactory: BOSource {
	/// <summary>
	/// Read once in the constructor from the BPTrace environment variable; only unref prints when
	/// it is set.
	/// </summary>
	private bool BPTrace=false;
/**
   * The list of the prototypes.
   */
    public Hashtable listOfPrototype;


   /**
    * The list of the instances.
    */
    public Hashtable listOfInstance;


    DefaultProcessSourceFactory datas_access;

    public DefaultProcessObjectFactory () {
        //Constructor
        listOfPrototype = null;
        // Both tables start out null, and the methods that read them test for null first.
        // getPrototype creates the prototype table on its first call.
        listOfInstance = null;
        datas_access = null;

        String value = System.Environment.GetEnvironmentVariable("BPTrace");
        if ((value != null) && value.ToLower().Equals("true"))
            this.BPTrace = true;
    }

    public string getSourceName( ){
        return "";
    }


    [MethodImpl (MethodImplOptions.Synchronized)]
    public void unref( BOUserExeContext ctx, BOuid uid) {

	if(BPTrace) Console.WriteLine("unref "+uid.getAsString());
        // A prototype stays cached and only loses its father link for this context. Any other UID
        // is removed from the instance table.
        DefaultBOObject object_ptr = listOfPrototype != null ? (DefaultBOObject)listOfPrototype[uid.getAsString()] : null;
        if (object_ptr != null) {
            object_ptr.setFather(ctx, null) ;
        }else {
       	if(listOfInstance!=null)
		listOfInstance.Remove(uid.getAsString());
	}

    }
    [MethodImpl (MethodImplOptions.Synchronized)]
    public BOObject getPrototype( BOUserExeContext ctx, BOuid uuid, String name, String type) {
        if (listOfPrototype == null)
            listOfPrototype = new Hashtable() ;
        // Keys are UID strings, so two UID objects with the same string share one cache entry.
        BOObject object_ptr = (BOObject)listOfPrototype[uuid.getAsString()] ;

        if (object_ptr == null) {
            try {


                // A missing file makes loadDescription throw a BOException, which is caught below,
                // so the caller gets null instead of an exception.
                CATXMLNode node = loadDescription(uuid.getAsString());
                CATXMLNode node_2 = null;

                if (node.getTag().Equals("BPModeler")) {
                    node_2 = node;
                }else {
                    node_2 = null;
                }

                if (node_2 != null) {
	            // The versionGrammar attribute is read only from a BPModeler root. Only level 1,
	            // sub-level 1 produces an object; any other version leaves object_ptr null, and
	            // nothing is cached.
	            String version = XMLManipulator.getAttributeValue(node_2, "versionGrammar");
                    if (type.Equals("BOProcess")) {
                        if (VersionManipulator.getLevel(version)==1 && VersionManipulator.getSubLevel(version)==1) {
                            // From here on, node is the BOProcess child, so the description stored
                            // below is that child and not the BPModeler root.
                            node = XMLManipulator.getChildNode(node_2, "BOProcess");
                            if (name == null)
                                name = XMLManipulator.getAttributeValue(node, "alias");
                            object_ptr = new DefaultBOProcessV11(uuid, name);
                        }
                    }else if (type.Equals("BOMethod")) {
                        if (VersionManipulator.getLevel(version)==1 && VersionManipulator.getSubLevel(version)==1) {
                            node = XMLManipulator.getChildNode(node_2, "BOMethod");
                            object_ptr = new DefaultBOMethodV11(uuid, name);
                        }
                    }
                }else{
                    node_2 = !node.getTag().Equals("BPModeler") ? null : node;
                    if (node_2 != null)
                        object_ptr = getDefaultPrototype(node_2, uuid, name, type);
                    else {
                        // Without a BPModeler wrapper, the root is passed on only if its tag
                        // equals the requested type; otherwise null is passed.
                        node_2 = !node.getTag().Equals(type) ? null : node;
                        object_ptr = getDefaultPrototype(node_2, uuid, name, type);
                    }
                }

                // Failed loads are not cached, so the next call for the same UID reads the file
                // again.
                if (object_ptr != null) {
                    ((DefaultBOObject)object_ptr).setDescription(node);
                    // The cache key comes from the new object's own UID string, which is the UID
                    // it was built with.
                    listOfPrototype[object_ptr.getBOuid().getAsString()] = object_ptr;
                }
            }catch (BOException e) {
                // Load errors are printed to standard error and turned into a null result.
                Console.Error.WriteLine(e);
                object_ptr = null;
            }
        }
        return object_ptr;
    }

/**
   * @exception BOException when a problem occurs.
   * @see BOException
   */
    public CATXMLNode loadDescription(String _uid) {

        CATXMLNode result = null;

        try {
            // The description path is built from the UID string, so "abc" maps to "Tasks/abc.xml".
            StringBOuid hfs_uid = new StringBOuid(null, "Tasks/"+_uid+".xml");
            java.io.InputStream localstream;

		localstream = ProcessManager.getProcessManager().getBOInputStreamAccess().getInputStream(hfs_uid);

            if (localstream != null) {
             	// The Java stream is wrapped as a .NET stream and read as UTF-8 text before it is
             	// parsed into the node tree.
             	BufferedStream BOInputStream = new BufferedStream(localstream.ToStream());
		try {
			StreamReader InputStream = new StreamReader(BOInputStream, System.Text.Encoding.UTF8);	
            		result = CATXMLNode.createNode(InputStream);
			InputStream.Close();
		}catch(IOException exc){
			throw new BOException(exc.Message);
		}
            }else
                    throw new BOException("Process "+_uid+" not found");

        }catch(BOIOException exc) {
            // I/O errors from the stream access become a BOException that carries the same
            // message.
            throw new BOException(exc.Message);
        }

        return result;
    }


    [MethodImpl (MethodImplOptions.Synchronized)]
    public BOObject deref( BOUserExeContext ctx, BOuid uid) {
        if (uid == null)
            throw new BOException("UID is null");
        BOObject obj = null;
        if (listOfPrototype != null)
            obj = (BOObject)listOfPrototype[uid.getAsString()];
        if (obj == null) {
            // This message is printed on every fallback to the instance table, whether or not
            // tracing is on.
            Console.WriteLine("DefaultProcessObjectFactory deref in instanceList");
            if (listOfInstance != null)
                obj = (BOObject)listOfInstance[uid.getAsString()];
        }
        // A UID found in neither table raises an exception instead of returning null.
        if (obj == null)
            throw new BOException("Object "+uid.getAsString()+" not found");
        return obj;
    }



}
}
