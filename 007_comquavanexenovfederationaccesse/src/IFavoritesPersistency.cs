/*
 * Declares a storage contract with a connection check, generic add, get, update and delete
 * operations addressed by table name with column maps and condition arrays, and schema setup for
 * tables and views that may raise SQL exceptions.
 */
using java.lang;
using java.util;
using com.quavanex.enovfederationaccess.enovfedeutils;


namespace com.quavanex.enovfederationaccess.enovfdasoap
{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IFavoritesPersistency
    {

        // Get connection
        bool connection();
        void genericAdd(string table, Hashtable input);
        /// <summary>
        /// Conditions are ANDed together, and output names the columns to return in the resulting
        /// container.
        /// </summary>
        ENOVContainer genericGet(string table, ENOVCondition[] tabCondition, string[] output);
        void genericUpdate(string table, Hashtable input, ENOVCondition[] tabCondition);
        void genericDelete(string table, ENOVCondition[] tabCondition);
        [com.ms.vjsharp.cor.JavaThrownExceptions(new string[] { "1;java/sql/SQLException;" })]
        void createTableWS();
        [com.ms.vjsharp.cor.JavaThrownExceptions(new string[] { "1;java/sql/SQLException;" })]
        void createViewWS();



    }// IFavoritesPersistency

}
