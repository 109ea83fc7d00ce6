namespace com.quavanex.lcajnavmessage.response;

using System;

using java.util;

using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  ObjectList_response - response to ExpandObject request </summary>
/// <returns> document of ObjectList
/// 
/// @version $Id </returns>

public class ObjectList_response:BaseXmlResponse
{
    /// <summary>
    /// constructs response with info for one object
    /// </summary>
    /// <param name="puid"> a puid </param>
    /// <param name="atts"> name/value pairs of attribute id/data </param>

    public ObjectList_response(string puid,Hashtable atts):base()
    {
        // Nests ObjectList, then InstanceData, then Object, then Attribute; the close calls must
        // come in reverse order.
        _elem("ObjectList");
        _inst();
        _object(puid);
        Enumeration enum_ = atts.keys();
        string id,data;
        while (enum_.hasMoreElements())
        {
            id = (string)enum_.nextElement();
            data = (string)atts.get(id);
            _objatt(id,data);
            objatt_();
        }
        object_();
        inst_();
        elem_();
        root_();
    }


    /// <summary>
    /// Leaves ObjectList open so the caller can add objects with the paired open and close helpers.
    /// </summary>
    public ObjectList_response():base()
    {
        _elem("ObjectList");
    }


    public virtual void _inst()
    {
        _elem("InstanceData");
    }

    public virtual void inst_()
    {
        // The Count attribute is taken from elem_count just before InstanceData is closed.
        _attr_("Count","" + elem_count());
        elem_();
    }

    public virtual void _object(string puid)
    {
        _elem("Object");
        _attr_(BaseXmlRequest.PORTALUID_TAG,puid);
    }

    public virtual void object_()
    {
        elem_();
    }


    public virtual void _objatt(string id,string data)
    {
        _elem("Attribute");
        _attr_("ID",id);
        _text_(data);
    }

    public virtual void objatt_()
    {
        elem_();
    }


}
