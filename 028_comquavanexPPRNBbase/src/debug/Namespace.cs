// The package com.quavanex.PPRNBbase.debug, which part 021 names; none of its classes is used yet.
namespace com.quavanex.PPRNBbase.debug
{
}
