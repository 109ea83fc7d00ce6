// The package com.quavanex.collabdesignaccess, which DataAccessFactory names; none of its classes is used.
namespace com.quavanex.collabdesignaccess
{
}
