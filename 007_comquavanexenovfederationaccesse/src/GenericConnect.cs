/*
 * Abstract base that holds a settings object and a database connection as public fields for
 * subclasses, and routes cloning and string conversion through the com.ms.vjsharp.lang.ObjectImpl
 * runtime helpers.
 */
using System;
using java.lang;
using java.util;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovfederationaccess.enovfdasoap;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjdbc;
using com.quavanex.catjsystem.catjsysso;
namespace com.quavanex.enovfederationaccess.enovfdasoap
{
    public abstract partial class GenericConnect
    {
        public com.quavanex.catjsystem.CATSetting _settings;
        /// <summary>
        /// Starts as null; dbConnect checks it before each statement and calls connection() when it
        /// is still null.
        /// </summary>
        public Connection con;

        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        // default constructor
        public GenericConnect()
        {
        }
    }
}
