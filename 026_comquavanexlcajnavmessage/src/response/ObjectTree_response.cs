/*
 * Builds a Response document for an object tree: the constructor opens an ObjectTree element and
 * leaves it open, and paired methods let callers open and close StructureData, ObjectReference and
 * Relationship elements, nested in call order.
 */
namespace com.quavanex.lcajnavmessage.response;


using com.quavanex.lcajnavmessage.xml;

/// <summary>
///  ObjectTree_response - response to ExpandObject request </summary>
/// <returns> document of ObjectTree
/// 
/// @version $Id$ </returns>

public class ObjectTree_response:ObjectList_response
{
    public ObjectTree_response():base()
    {
        _root(RESPONSE_TAG);
        _elem("ObjectTree");
    }

    public virtual void _struct()
    {
        _elem("StructureData");
    }

    public virtual void struct_()
    {
        elem_();
    }

    public virtual void _objref(string puid)
    {
        _elem("ObjectReference");
        _attr_(BaseXmlRequest.PORTALUID_TAG,puid);
    }

    public virtual void objref_()
    {
        elem_();
    }

    public virtual void _relate(string name)
    {
        _elem("Relationship");
        _attr_(NAME_ATT,name);
    }

    /// <summary>
    /// Sets Count from elem_count() just before closing, so the attribute goes on the Relationship
    /// element.
    /// </summary>
    public virtual void relate_()
    {
        _attr_("Count","" + elem_count());
        elem_();
    }

}
