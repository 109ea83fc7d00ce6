using System;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.catjsystem;
using System.Runtime.CompilerServices;

namespace com.quavanex.defaultkit.BOEngineImpl {
public partial class DefaultProcessObjectFactory {

    /// <summary>
    /// The prototype of that uid, loaded from its description on first use, with father as its
    /// father; a root object (no father) is its own father, so its instances refer back to it
    /// as their definition. Null when there is no such object.
    /// </summary>
    [MethodImpl (MethodImplOptions.Synchronized)]
    public BOObject newRef(BOUserExeContext ctx, BOuid uuid, String name, String type, BOObject father) {
        BOObject object_ptr = getPrototype(ctx, uuid, name, type);
        if (object_ptr != null)
            ((DefaultBOObject)object_ptr).setFather(ctx, father != null ? father.getBOuid() : object_ptr.getBOuid());
        return object_ptr;
    }

    /// <summary>
    /// The object of an unversioned description, whose root tag is its type.
    /// </summary>
    public BOObject getDefaultPrototype(CATXMLNode node, BOuid uuid, String name, String type) {
        if (node == null)
            return null;
        if (type.Equals("BOProcess"))
            return new DefaultBOProcess(uuid, name);
        if (type.Equals("BOForm"))
            return new DefaultBOForm(uuid, name);
        if (type.Equals("BOMethod"))
            return new DefaultBOMethod(uuid, name);
        return null;
    }
}
}
