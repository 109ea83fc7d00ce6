/*
 * An exception that optionally carries a message text.
 */
using System;

namespace com.quavanex.defaultkit.BOEngineImpl.util {

public class ExecError: Exception {

    public ExecError() {
    }

    public ExecError(String s): base(s) {
    }
}
}
