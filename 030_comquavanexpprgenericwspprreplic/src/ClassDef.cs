using System;
using com.ms.vjsharp.lang;

using System.IO;
using System.Text;
using com.quavanex.pprgenericws.pprreplica.dsattributes;
using com.quavanex.pprgenericws.pprreplica.exceptions;
using com.quavanex.catjsystem.binarystream;
using Streamable=com.quavanex.catjsystem.binarystream.Streamable;
using ObjectInputStream=com.quavanex.catjsystem.binarystream.ObjectInputStream;
using ObjectOutputStream=com.quavanex.catjsystem.binarystream.ObjectOutputStream;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyxmlparser;

namespace com.quavanex.pprgenericws.pprreplica
{
	/// <summary>A Replica class definition.. </summary>
	/// <version> May 26th, 2006 </version>

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/binarystream/Streamable;")]
	public class ClassDef : Streamable
	{
		private static CATIMonitor mon = CATMonitorManager.getMonitor("PPRReplica");
		
		private System.String _name;
		private System.String _superName;
		private System.String _superRef;
		private System.String[] _scopeNames;
		private AttributeDefList _attributeList;
		private ClassType _classType;
		private Visibility _visibility;
		private java.lang.Boolean _isPersistent;
		private java.lang.Boolean _isAbstract;
		private java.lang.Boolean _isExtensible;
		private System.String _CAADerivability;
		private Uuid _uuid = null;
		private bool _lock = false;
		
		private int _xsdNumber;
		private System.String _CAAComment;
		
		/// <summary>Constructs an uninitialized ClassDef. </summary>
		public ClassDef()
		{
			_name = "NewClassDef";
			_xsdNumber = -1;
		}
		
		/// <summary>Constructs a class definition of specified class type. </summary>
		public ClassDef(System.String className)
		{
			_name = "NewClassDef";
			_xsdNumber = -1;
			// The tracing test runs before anything else in the constructor, so the static monitor
			// must be assigned before the first ClassDef is built with a name.
			if (mon.isTracing(3))
				mon.traceText("new ClassDef " + className);
			// The name passes through StringPool.addString, so equal names may share one instance;
			// setClassName, setSuperName and readObject intern the same way.
			_name = StringPool.addString(className);
			_classType = ClassType.Class;
			// The list is given this definition as owner; marshall and ToString emit only entries
			// whose getClassDef() is this one, so entries owned elsewhere are skipped.
			_attributeList = new AttributeDefList(this);
		}
		
		public virtual System.String getClassName()
		{
			return _name;
		}
		
		/// <throws>  ArgumentNullException if className == null. </throws>
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		public virtual void setClassName(System.String className)
		{
			if (_lock)
				throw new ClassDefLockException();
			if (className == null)
				throw new exceptions.ArgumentNullException();
			_name = StringPool.addString(className);
		}
		
		public virtual AttributeDefList getAttributes()
		{
			return _attributeList;
		}
		
		public virtual ClassType getClassType()
		{
			return _classType;
		}
		
		/// <throws>  ArgumentNullException if classType == null. </throws>
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		public virtual void setClassType(ClassType classType)
		{
			// Every setter checks the lock before its argument, so a locked definition rejects
			// even a null with ClassDefLockException rather than ArgumentNullException.
			if (_lock)
				throw new ClassDefLockException();
			if (classType == null)
				throw new exceptions.ArgumentNullException();
			_classType = classType;
		}
		
		public virtual System.String getSuperName()
		{
			return _superName;
		}
		
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		public virtual void setSuperName(System.String superName)
		{
			if (_lock)
				throw new ClassDefLockException();
			_superName = StringPool.addString(superName);
		}
		
		public virtual bool isPersistent()
		{
			// A null flag means never set and reads as false here, yet marshall omits a null flag
			// and writes an explicit one, so setting false differs from never setting.
			return _isPersistent != null?_isPersistent.booleanValue():false;
		}

		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		/// <summary>Sets the value of the LORDELOR "Persistent" extended attribute.value is TRUE):
		/// - the class is available to LORDELOR Hub, LORDELOR EmptyDrop, LORDELOR Merge, LORDELOR Leaf, 3DXML files, Meta XML files
		/// value is FALSE):
		/// - the class is available to LORDELOR Leaf, LORDELOR Merge, LORDELOR Hub, 3DXML files, Meta XML files
		/// - the class is unavailable to LORDELOR Empty Drop. A LORDELOR Empty Drop produces all replica golbal and SPE XML definitions, but no class file definitions..
		/// </summary>
		/// <remarks>The default value for IsPersistent is TRUE.
		/// </remarks>
		/// <seealso cref="Replica#getDefaultPersistency">
		/// </seealso>
		/// <seealso cref="Replica#setDefaultPersistency">
		/// </seealso>
		public virtual void  setPersistency(bool value)
		{
			if (_lock)
				throw new ClassDefLockException();
			// Stores one of the two shared Boolean constants, so a set flag is never null
			// afterwards and no longer counts as unset in marshall or needxds.
			_isPersistent = value==false? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
		}
		
		/// <summary>Gets the value of the LORDELOR "Abstract" extended attribute. </summary>
		public virtual bool isAbstract()
		{
			return _isAbstract != null?_isAbstract.booleanValue():false;
		}
		
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		/// <summary>Sets the value of the LORDELOR "Abstract" extended attribute with the specified value. </summary>
		public virtual void  setAbstract(bool value)
		{
			if (_lock)
				throw new ClassDefLockException();
			_isAbstract = value==false? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
		}
		
		/// <summary>Gets the value of the LORDELOR "Visibility" dsattribu.. </summary>
		/// <returns>The value of the Visibility extended attribute. </returns>
		public virtual Visibility getSoftwareVisibility()
		{
			return _visibility;
		}
		
		/// <summary>Sets the LORDELOR "Visibility" dsattribut.. </summary>
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		/// <seealso cref="Replica#getDefaultSoftwareVisibility">
		/// </seealso>
		/// <seealso cref="Replica#setDefaultSoftwareVisibility">
		/// </seealso>
		public virtual void  setSoftwareVisibility(Visibility visibility)
		{
			if (_lock)
				throw new ClassDefLockException();
			_visibility = visibility;
		}
		
		/// <summary>Gets the value of the LORDELOR "Extensible" extended attribute. </summary>
		public virtual bool isExtensible()
		{
			return _isExtensible != null?_isExtensible.booleanValue():false;
		}
		
		/// <summary>Sets the value of the LORDELOR "Extensible" extended attribute. </summary>
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		public virtual void  setExtensibility(bool value)
		{
			if (_lock)
				throw new ClassDefLockException();
			_isExtensible = value==false? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
		}
		
		/// <summary>Gets the value of the LORDELOR "CAA_Derivable" "Derivability" dsattribute. </summary>
		/// <returns> the value of the CAA_Derivable extended attribute. </returns>
		public virtual System.String getCAADerivability()
		{
			return _CAADerivability;
		}
		
		/// <summary>Sets a LORDELOR "CAA_Derivable" "Derivability" dsattribute.. </summary>
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		/// <seealso cref="Replica#getDefaultCAADerivability">
		/// </seealso>
		/// <seealso cref="Replica#setDefaultCAADerivability">
		/// </seealso>
		public virtual void  setCAADerivability(System.String CAADerivability)
		{
			if (_lock)
				throw new ClassDefLockException();
			_CAADerivability = CAADerivability;
		}
		
		public virtual System.String[] getScopeNames()
		{
			return _scopeNames;
		}

		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		public virtual void  setScopeNames(System.String[] scopeNames)
		{
			if (_lock)
				throw new ClassDefLockException();
			_scopeNames = scopeNames;
		}
		
		/// <throws>  ClassDefLockException if the object has been locked. </throws>
		public virtual void  setUuid(System.String uuid)
		{
			if (_lock)
				throw new ClassDefLockException();
			// The second argument is true here and false in readObject, so a value set through
			// this method and one restored from a stream are built differently.
			_uuid = new Uuid(uuid, true);
		}
		
		public virtual System.String getUuid()
		{
			return (_uuid != null?_uuid.getUuid():null);
		}
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;" ), com.ms.vjsharp.cor.JavaFlags(0x0004)]
		public virtual void  marshall(java.io.Writer iWriter, Replica replica)
		{
			// Emits one xs:complexType. With a super name the body is wrapped in
			// complexContent/extension, and both are closed after the sequence; the two branches
			// must stay paired or the schema is malformed.
			iWriter.write("<xs:complexType name=\"" + Util.encodeName(_name) + "\"");
			if (_isAbstract != null)
				iWriter.write(" abstract=\"" + _isAbstract + "\"");
			iWriter.write(" mixed=\"true\">");
			if (_superName != null)
			{
				iWriter.write("<xs:complexContent>");
				iWriter.write("<xs:extension base=\"" + Util.encodeName(_superName) + "\">");
			}
			iWriter.write("<xs:sequence>");
            // Adds Meta content 
            iWriter.write("<xs:element name=\"" + Util.encodeName(_name + "Meta") + "\" minOccurs=\"0\">");
            iWriter.write("<xs:complexType mixed=\"true\">");
            iWriter.write("<xs:complexContent>");
            iWriter.write("<xs:extension base=\"xs:anyType\">");
            if (_uuid != null)
                iWriter.write("<xs:attribute name=\"Uuid\" type=\"xds:Uuid\" use=\"prohibited\" fixed=\"" + _uuid.getUuid() + "\"/>");
            if (_visibility != null)
                iWriter.write("<xs:attribute name=\"Visibility\" type=\"xds:Visibility\" use=\"prohibited\" fixed=\"" + _visibility + "\"/>");
            if (_isPersistent != null)
                iWriter.write("<xs:attribute name=\"Persistent\" type=\"xds:Persistent\" use=\"prohibited\" fixed=\"" + (_isPersistent.booleanValue() == false ? "No" : "Yes") + "\"/>");
            if (_CAADerivability != null)
                iWriter.write("<xs:attribute name=\"CAA_Derivable\" type=\"xds:CAA_Derivable\" use=\"prohibited\" fixed=\"" + _CAADerivability + "\"/>");
            if (_CAAComment != null)
                iWriter.write("<xs:attribute name=\"CAA_Comment\" type=\"xs:string\" use=\"prohibited\" fixed=" + Util.encodeAttributeValue(_CAAComment) + "/>");
            if (_isExtensible != null)
                iWriter.write("<xs:attribute name=\"Extensible\" type=\"xds:Extensible\" use=\"prohibited\" fixed=\"" + (_isExtensible.booleanValue() == false ? "No" : "Yes") + "\"/>");  
            // Add the class scope as an dsattribut
            if ((this._classType == ClassType.Extension) && (this._scopeNames != null) && (this._scopeNames.Length > 0))
            {
                iWriter.write("<xs:attribute name=\"ScopeNames\" type=\"xs:string\" use=\"prohibited\" fixed=\"");
                for (int i = 0; i < this._scopeNames.Length; i++)
                    iWriter.write(Util.encodeName(this._scopeNames[i]) + ",");
                iWriter.write("\"/>");
            }
            iWriter.write("</xs:extension>");
            iWriter.write("</xs:complexContent>");
            iWriter.write("</xs:complexType>");
            iWriter.write("</xs:element>");
            // Add the dsattributes of the class        
            for (int i = 0; i < _attributeList.getCount(); i++)
            {
                AttributeDef a = _attributeList.getItem(i);
                if (a.getClassDef() == this)
                    a.marshall(iWriter, replica);
            }
			iWriter.write("</xs:sequence>");
            
            // Adds generic attributes for the complete extension
            if (_superName == null)
			{
                iWriter.write("<xs:attribute name=\"id\" type=\"xs:ID\" use=\"optional\" form=\"unqualified\"/>");
                iWriter.write("<xs:attribute name=\"idString\" type=\"xs:string\" use=\"optional\" form=\"unqualified\"/>");
                iWriter.write("<xs:attribute name=\"idBinary\" type=\"xs:base64Binary\" use=\"optional\" form=\"unqualified\"/>");
                iWriter.write("<xs:attribute name=\"state\" type=\"xs:int\" use=\"optional\" form=\"unqualified\"/>");
			}
			else  // Closes the extension when we have a superclass
			{
				iWriter.write("</xs:extension>");
				iWriter.write("</xs:complexContent>");
			}
			iWriter.write("</xs:complexType>");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x0004)]
		public virtual bool needxds()
		{
			// The comment is not tested here although marshall writes it; the other Meta values
			// use xds types, which is why they make this return true.
			if (_uuid != null || _visibility != null || _isPersistent != null || _CAADerivability != null || _isExtensible != null) return true;
			
			// True also when any attribute needs the xds types, including attributes owned by
			// another definition, since ownership is not checked here.
			for (int i = 0; i < _attributeList.getCount(); i++)
			{
				AttributeDef anAttributeDef = _attributeList.getItem(i);
				if (anAttributeDef.needxds()) return true;
			}
			return false;
		}
		
		/// <throws>  IOException if an I/O error occurs while writing to the stream. </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;" )]
		public virtual void  writeObject(ObjectOutputStream stream)
		{
			// readObject reads in exactly this order, so any field added, removed or moved must
			// change both methods together.
			stream.writeObject(_name);
			stream.writeObject(_superName);
			stream.writeObject(_scopeNames);
			stream.writeObject(_attributeList);
			stream.writeObject(_isPersistent);
			stream.writeObject(_isAbstract);
			stream.writeObject(_isExtensible);
			stream.writeObject(_CAADerivability);
			stream.writeObject(_uuid != null?_uuid.getUuid():null);
			// Visibility is stored by its index and -1 when null; the class type is encoded as 0
			// for null, 1 for Class and 2 for Extension.
			stream.writeByte(_visibility != null?Visibility.indexOf(_visibility):- 1);
			stream.writeByte(_classType != null?_classType == ClassType.Class?1:2:0);
			stream.writeBoolean(_lock);
			// The lock flag and the xsd number are saved too, so a restored definition keeps both.
			stream.writeInt(_xsdNumber);
			stream.writeObject(_CAAComment);
		}
		
		
		/// <throws>  IOException if an I/O error occurs while reading from the stream. </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;" )]
		public virtual void  readObject(ObjectInputStream stream)
		{
			// A null string read from the stream is passed to addString, so the null case for
			// _name and _superName depends on how StringPool handles it.
			_name = StringPool.addString((System.String) stream.readObject());
			_superName = StringPool.addString((System.String) stream.readObject());
			_scopeNames = (System.String[]) stream.readObject();
			_attributeList = (AttributeDefList) stream.readObject();
			_isPersistent = (java.lang.Boolean) stream.readObject();
			_isAbstract = (java.lang.Boolean) stream.readObject();
			_isExtensible = (java.lang.Boolean) stream.readObject();
			_CAADerivability = (System.String) stream.readObject();
			System.String uuid = (System.String) stream.readObject();
			// Uuid is rebuilt with false as its second argument, unlike setUuid, which passes
			// true.
			_uuid = (uuid != null)? new Uuid(uuid, false): null;
			_visibility = Visibility.getItem(stream.readByte());
			int i = stream.readByte();
			// Any nonzero value other than 1 decodes as Extension, matching the 2 written by
			// writeObject.
			_classType = (i != 0)? ((i != 1)? ClassType.Extension: ClassType.Class): null;
			_lock = stream.readBoolean();
			
			_xsdNumber = stream.readInt();
			_CAAComment = (System.String) stream.readObject();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x0000)]
		public virtual void  @lock()
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x0000)]
		public virtual void  setXsdNumber(int number)
		{
			_xsdNumber = number;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x0000)]
		public virtual int getXsdNumber()
		{
			return _xsdNumber;
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append("ClassDef Name=");
			result.Append(_name);
			result.Append(", Type=");
			result.Append(_classType);
			if (_superName != null)
			{
				result.Append(", SuperName=");
				result.Append(_superName);
			}
			if (_scopeNames != null && _scopeNames.Length > 0)
			{
				result.Append(", ScopeNames=(");
				for (int i = 0; i < _scopeNames.Length; i++)
				{
					if (i != 0)
						result.Append(", ");
					result.Append(_scopeNames[i]);
				}
				result.Append(")");
			}
			result.Append(", Persistent=").Append(isPersistent() ? "true" : "false");
			result.Append(", Abstract=").Append(isAbstract() ? "true" : "false");
			result.Append(", Extensible=").Append(isExtensible() ? "true" : "false");
			if (_visibility != null)
				result.Append(", Visibility=").Append(_visibility);
			if (_CAADerivability != null)
				result.Append(", CAADerivability=").Append(getCAADerivability());
			if (_uuid != null)
				result.Append(", UUID=").Append(_uuid.getUuid());
            if (_CAAComment != null)
                result.Append(", CAAComment=").Append(getCAAComment());
            for (int i = 0; i < _attributeList.getCount(); i++)
            {
                AttributeDef anAttributeDef = _attributeList.getItem(i);
                if (anAttributeDef.getClassDef() == this)
                {
					result.Append(", ");
					result.Append(_attributeList.getItem(i));
				}
			}
			return result.ToString();
		}
		
		public virtual bool isEqual(System.Object obj)
		{
			if (obj == this)
				return true;
			if (obj == null || obj is ClassDef == false)
				return false;
			
			ClassDef theCmp = (ClassDef) obj;
			// Names, super names, scope entries, the derivability and the comment are compared
			// with StringImpl.equals; a null on one side only makes the definitions unequal.
			if (_name == null && theCmp._name != null)
				return false;
			if ((_name != null) && !StringImpl.equals(_name, theCmp._name))
				return false;
			if ((_superName == null) && (theCmp._superName != null))
				return false;
			if ((_superName != null) && !StringImpl.equals(_superName, theCmp._superName))
				return false;
			if (_scopeNames == null && theCmp._scopeNames != null)
				return false;
			if (_scopeNames != null)
			{
				if (theCmp._scopeNames == null)
					return false;
				if (_scopeNames.Length != theCmp._scopeNames.Length)
					return false;
				for (int i = 0; i < _scopeNames.Length; i++)
				{
					if (!StringImpl.equals(_scopeNames[i], theCmp._scopeNames[i]))
						return false;
				}
			}
			// _attributeList is dereferenced, so a definition built with the no-argument
			// constructor and never read from a stream throws here, as it does in marshall,
			// needxds and ToString.
			if (!_attributeList.isEqual(theCmp._attributeList))
				return false;
			// Class types and visibilities are compared by reference, which holds because
			// ClassType values are the shared static instances.
			if (_classType != theCmp._classType)
				return false;
			if (_visibility != theCmp._visibility)
				return false;
			// Flags are compared through their getters, so an unset flag equals one set to false
			// even though marshall writes them differently.
			if (this.isAbstract() != theCmp.isAbstract())
				return false;
			if (this.isExtensible() != theCmp.isExtensible())
				return false;
			if (this.isPersistent() != theCmp.isPersistent())
				return false;
			if (_CAADerivability == null)
			{
				if (theCmp._CAADerivability != null)
					return false;
			}
			else if (!StringImpl.equals(_CAADerivability, theCmp._CAADerivability))
				return false;
			if (_uuid == null)
			{
				if (theCmp._uuid != null)
					return false;
			}
			else if (theCmp._uuid == null || !StringImpl.equals(_uuid.getUuid(), theCmp._uuid.getUuid()))
				return false;
			if (_CAAComment == null)
			{
				if (theCmp._CAAComment != null)
					return false;
			}
			else if (!StringImpl.equals(_CAAComment, theCmp._CAAComment))
				return false;
			return true;
		}

        public virtual System.String getCAAComment()
        {
            return _CAAComment;
        }

        /// <summary>
        /// This setter and setSuperRef do not check the lock, so they work on a locked definition;
        /// _superRef is also left out of marshall, the stream and isEqual.
        /// </summary>
        public virtual void setCAAComment(System.String CAAComment)
        {
            _CAAComment = CAAComment;
        }

        public virtual System.String getSuperRef()
        {
            return _superRef;
        }

        public virtual void setSuperRef(System.String superRef)
        {
            _superRef = superRef;
        }

	}
}
