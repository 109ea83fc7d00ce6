// The package com.quavanex.PPRNBbase.notification, which part 021 names (its 3D viewer notifications).
namespace com.quavanex.PPRNBbase.notification
{
}
