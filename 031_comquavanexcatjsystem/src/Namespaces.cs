// Packages of com.quavanex.catjsystem that part 029 names; none of their classes is used.
namespace com.quavanex.catjsystem.catjsyerr
{
}

namespace com.quavanex.catjsystem.catjsymessages
{
}

namespace com.quavanex.catjsystem.catjsythrow
{
}

namespace com.quavanex.catjsystem.catjsyuid.catjsyuid
{
}

namespace com.quavanex.catjsystem.catjsyxmltobj
{
}

namespace com.quavanex.catjsystem.catjsyldap
{
}
