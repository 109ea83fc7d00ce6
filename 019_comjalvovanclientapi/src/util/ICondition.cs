/*
 * Predicate over one object; filtered iterators and find take it.
 */
namespace com.jalvovan.client.api.util;

public interface ICondition
{
  bool evaluate (object @object);
}
