/*
 * Extends java.util.Iterator with condition-based search, copying of the iterator and a
 * synchronization query.
 */
namespace com.jalvovan.client.api.recordlist;

using com.jalvovan.client.api.util;

/**
 * Iterator on a record list.
 */
public interface IRecordListIterator : java.util.Iterator {

  IRecordListIterator cloneIterator();
  bool find(ICondition condition);
  bool findNext();
  bool isSynchronized();
}
