/*
 * Keeps the items in a Vector and the choice as an index into it, -1 for none; the add, set and
 * remove methods keep that index within the list.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A list of items of which one is chosen; a new choice sends the Select notification. A translator, when set, gives the text shown for each item.
	/// </summary>
	public class CATComboBox : CATDialog
	{
		public CATComboBox()
		{
		}

		public CATComboBox(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private java.util.Vector _items = new java.util.Vector();
		private int _selection = -1;
		private CATITranslator _translator;

		public virtual void addItem(System.String iItem)
		{
			_items.addElement(iItem);
			// The first item added to a list with nothing chosen becomes the choice.
			if (_selection < 0)
				_selection = 0;
		}

		public virtual void setItems(System.String[] iItems)
		{
			_items.removeAllElements();
			// Resetting to -1 lets the first new item become chosen; null or empty input leaves
			// nothing chosen.
			_selection = -1;
			if (iItems != null)
				for (int i = 0; i < iItems.Length; i++)
					addItem(iItems[i]);
		}

		public virtual void setItems(java.util.Enumeration iItems)
		{
			setItems((System.String[]) null);
			while (iItems != null && iItems.hasMoreElements())
				addItem((System.String) iItems.nextElement());
		}

		public virtual void setItemList(System.String[] iItems)
		{
			setItems(iItems);
		}

		public virtual void removeItem(int iIndex)
		{
			_items.removeElementAt(iIndex);
			// Only a choice past the new end moves: with a,b,c and c chosen (2), removing a gives
			// 2 >= 2, so 1, still c; with b chosen (1), removing a keeps 1, now c.
			if (_selection >= _items.size())
				_selection = _items.size() - 1;
		}

		public virtual System.String getItem(int iIndex)
		{
			return (System.String) _items.elementAt(iIndex);
		}

		public virtual int getItemCount()
		{
			return _items.size();
		}

		public virtual System.String getSelection()
		{
			return (_selection >= 0) ? getItem(_selection) : null;
		}

		public virtual int getSelectionIndex()
		{
			return _selection;
		}

		/// <summary>
		/// Chooses the item of that text; an unknown text leaves the choice as it was.
		/// </summary>
		public virtual void setSelection(System.String iItem)
		{
			int index = _items.indexOf(iItem);
			if (index >= 0)
				_selection = index;
		}

		public virtual void setSelection(int iIndex)
		{
			// -1 clears the choice; any other out-of-range index is ignored.
			if (iIndex >= -1 && iIndex < _items.size())
				_selection = iIndex;
		}

		public virtual void setItemTranslator(CATITranslator iTranslator)
		{
			_translator = iTranslator;
		}

		public virtual System.String getItemText(int iIndex)
		{
			return (_translator != null) ? _translator.translate(this, getItem(iIndex)) : getItem(iIndex);
		}

		internal override void setPostedValue(System.String iValue, CATNotificationList oNotifications)
		{
			// Matches the item's own text, not its translation; an unknown text or the current
			// choice queues nothing.
			int index = _items.indexOf(iValue);
			if (index < 0 || index == _selection)
				return;
			_selection = index;
			oNotifications.add(this, new CATNotification("Select"));
		}
	}
}
