/*
 * Wraps an XML "Event" element in a notification that goes out through the session's hookup. The
 * constructor starts it with an element typed "Unknown". Callers can swap the element with setXML
 * before notifyGraph hands this object to the hookup.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjdialog;
using System;

namespace com.quavanex.PPRNUIPsn.@event
{
public class CATGraphEventNotification : CATHookupNotification
{
	private static java.lang.Class _classType;

	public CATXMLNode _event;

	public CATGraphEventNotification() : base("Graph Event Notification")
	{
		try
		{
			_classType = java.lang.Class.forName("com.quavanex.PPRNUIPsn.event.CATGraphEventNotification");
		}
		catch (java.lang.ClassNotFoundException ex)
		{
			ex.printStackTrace();
		}
		// The default event node is tagged with Type "Unknown" until setXML replaces it.
		_event = getXMLRoot("Unknown");
	}

	public virtual CATXMLNode getXML()
	{
		return _event;
	}

	public virtual void setXML(CATXMLNode @event)
	{
		_event = @event;
	}

	public virtual CATXMLNode getXMLRoot(String type)
	{
		CATXMLNode anode = new CATXMLNode("Event");
		// A null type gives an "Event" node with no Type attribute at all.
		if (type != null)
		{
			anode.setAttributeValue("Type", type);
		}
		return anode;
	}

	public virtual void notifyGraph(CATSession session)
	{
		CATHookup hookUp = CATHookup.getHookup(session);
		hookUp.sendNotification(this);
	}

	public override bool Equals(Object iObject)
	{
		// Any instance of this class or a subclass counts as equal, whatever XML it carries.
		return iObject is CATGraphEventNotification;
	}

	public override int GetHashCode()
	{
        return _classType.GetHashCode();
	}

	public override Object MemberwiseClone()
	{
		return base.MemberwiseClone();
	}
}
}
