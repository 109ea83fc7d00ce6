// The package com.quavanex.PPRNBregistry.services.register.local, which part 021 names; none of its classes is used yet.
namespace com.quavanex.PPRNBregistry.services.register.local
{
}
