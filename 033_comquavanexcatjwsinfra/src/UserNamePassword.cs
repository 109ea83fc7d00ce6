/*
 * The user name and password that sessionLogin and getUserInformation take; the constructor sets
 * both once, and the getters return them unchanged, null included.
 */
namespace com.quavanex.catjwsinfra
{
    public class UserNamePassword
    {
        public UserNamePassword(System.String iUserName, System.String iUserPassword)
        {
            _userName = iUserName;
            _userPassword = iUserPassword;
        }

        public virtual System.String getUserName()
        {
            return _userName;
        }

        public virtual System.String getUserPassword()
        {
            return _userPassword;
        }

        private System.String _userName;
        private System.String _userPassword;
    }
}
