/*
 * Presents a named CATEnvironment as an option repository. The constructor loads the environment,
 * reads pass straight through to it, edits notify listeners, and flush saves it.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyadmin
{
    public class CATEnvironmentRepository : CATOptionRepository
    {
        private CATEnvironment _manager;
        public CATEnvironmentRepository(String iEnv)
        {
            try
            {
                // A failure to open the environment is printed and then rethrown, so the caller
                // still sees the CATEnvException and gets no half-built repository.
                _manager = new CATEnvironment(iEnv);
            }
            catch (CATEnvException aException)
            {
                aException.printStackTrace();
                throw;
            }
        }
        /// <summary>
        /// Saves the whole environment whatever the session or admin flag. A save error is printed
        /// and rethrown unchanged.
        /// </summary>
        public override void flush(CATSession iSession, bool isAdmin)
        {
            try
            {
                _manager.save();
            }
            catch (CATEnvException aException)
            {
                aException.printStackTrace();
                throw;
            }
        }
        public void cancel(CATSession iSession, bool isAdmin) { }
        public int getVariablesLength() => _manager.getVariables().Length;
        public String getValue(String iKey, String value) => _manager.getValue(iKey, "");
        /// <summary>
        /// The change is applied before the notification is sent, so listeners that read back
        /// through getValue or getVariables see the new state.
        /// </summary>
        public void setValue(String iKey, String iValue)
        {
            _manager.setValue(iKey, iValue);
            this.sendNotification(getValueChangedNotification());
        }
        public String[] getVariables() => _manager.getVariables();
        public void delVariable(String ikey)
        {
            _manager.delVariable(ikey);
            this.sendNotification(getValueChangedNotification());
        }
    }
}
