// The package com.quavanex.catvbdialog, which part 015 names; its message box is the toolkit's
// com.quavanex.catjdialog.CATMessageBox, which part 002 names.
namespace com.quavanex.catvbdialog
{
}
