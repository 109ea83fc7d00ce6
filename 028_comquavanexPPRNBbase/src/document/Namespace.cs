// The package com.quavanex.PPRNBbase.document, which part 029 names; none of its classes is used.
namespace com.quavanex.PPRNBbase.document
{
}
