// The package com.quavanex.PPRNBbase.constants, which part 029 names; none of its classes is used.
namespace com.quavanex.PPRNBbase.constants
{
}
