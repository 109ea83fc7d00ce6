namespace com.quavanex.plmsecssobase
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	using CATXMLNode = com.quavanex.catjsystem.CATXMLNode;
	
	/// <summary> A POJO class representing SSO User Credential.
	/// 
	/// </summary>
	[GuidAttribute("a4ee41ca-bd98-4e15-ba4e-dbb57036467b")]
	public class SSOCredential
	{
		private System.String _CredentialApplicationID;
		private System.String _CredentialApplicationType;
		private System.String _CredentialName;
		private System.String _CredentialValue;
		private SSOCredentialDescriptor _Descriptor;
		private System.String _Owner;

		/// <summary> Default Constructor.<br>
		/// 
		/// </summary>
		public SSOCredential()
		{
		}

		/// <summary> Default Getter of ApplicationID property.<br>
		/// 
		/// </summary>
		/// <returns> CredentialApplicationID<br>
		/// 
		/// 
		/// 
		/// </returns>
		public virtual System.String getCredentialApplicationID()
		{
			return _CredentialApplicationID;
		}
		
		/// <summary> Default Setter of ApplicationID property.<br>
		/// 
		/// </summary>
		/// <param name="iValue">CredentialApplicationID<br>
		/// </param>
		public virtual void  setCredentialApplicationID(System.String iValue)
		{
			_CredentialApplicationID = iValue;
		}
		
		/// <summary> Default Getter of ApplicationType property.<br>
		/// 
		/// </summary>
		/// <returns> CredentialApplicationType<br>
		/// </returns>
		public virtual System.String getCredentialApplicationType()
		{
			return _CredentialApplicationType;
		}
		
		/// <summary> Default Setter of ApplicationType property.<br>
		/// 
		/// </summary>
		/// <param name="iValue">CredentialApplicationType<br>
		/// </param>
		public virtual void  setCredentialApplicationType(System.String iValue)
		{
			_CredentialApplicationType = iValue;
		}
		
		/// <summary> Default Getter of CredentialName property.
		/// 
		/// </summary>
		/// <returns> CredentialName<br>
		/// </returns>
		public virtual System.String getCredentialName()
		{
			return _CredentialName;
		}
		
		/// <summary> Default Setter of CredentialName property.
		/// 
		/// </summary>
		/// <param name="iValue">CredentialName
		/// 
		/// </param>
		public virtual void  setCredentialName(System.String iValue)
		{
			_CredentialName = iValue;
		}

		/// <summary> returns the Credential Value<br>
		/// 
		/// </summary>
		/// <returns> CredentialValue
		/// 
		/// </returns>
		public virtual System.String getCredentialValue()
		{
			return _CredentialValue;
		}
		
		/// <summary> Default Setter of Credential Value.
		/// 
		/// </summary>
		/// <param name="iValue">CredentialValue.
		/// 
		/// </param>
		public virtual void  setCredentialValue(System.String iValue)
		{
			_CredentialValue = iValue;
		}


		/// <summary> Default getter of SSOCredentialDescriptor property.
		/// 
		/// </summary>
		/// <returns> Descriptor<br>
		/// </returns>
		public virtual SSOCredentialDescriptor getDescriptor()
		{
			return _Descriptor;
		}
		
		/// <summary> Default setter of SSOCredentialDescriptor property.
		/// 
		/// </summary>
		/// <param name="iValue">Descriptor<br>
		/// </param>
		public virtual void  setDescriptor(SSOCredentialDescriptor iValue)
		{
			_Descriptor = iValue;
		}
		
		/// <summary> Default Getter of SSOCredential Owner property.
		/// 
		/// </summary>
		/// <returns> Owner<br>
		/// </returns>
		public virtual System.String getOwner()
		{
			return _Owner;
		}
		
		/// <summary> Default Setter of SSOCredential Owner property.
		/// 
		/// </summary>
		/// <param name="iValue">Owner<br>
		/// </param>
		public virtual void  setOwner(System.String iValue)
		{
			_Owner = iValue;
		}
		
		/// <summary> Returns a string representation of the object.
		/// 
		/// </summary>
		/// <returns> A string representation of the object.<br>
		/// </returns>
		public override System.String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			// Each attribute value is XML-escaped so that quotes, angle brackets and ampersands
			// cannot break the markup. readFromXMLNode reads these attribute names back, so both
			// places must be changed together.
			sb.Append("<SSOCredential name=\"" + System.Security.SecurityElement.Escape(getCredentialName()) + "\" " + "applicationType=\"" + System.Security.SecurityElement.Escape(getCredentialApplicationType()) + "\" " + "applicationID=\"" + System.Security.SecurityElement.Escape(getCredentialApplicationID()) + "\" " + "owner=\"" + System.Security.SecurityElement.Escape(getOwner()) + "\">");
			
			SSOCredentialDescriptor desc = getDescriptor();
			// A descriptor is written only when one is set; on read-back, a missing descriptor
			// child leaves getDescriptor null.
			if (desc != null)
				sb.Append(getDescriptor().ToString());
			
			// The credential value is the element's text content, written after the descriptor
			// child. readFromXMLNode reads it back with getContent.
			sb.Append(System.Security.SecurityElement.Escape(getCredentialValue()));
			sb.Append("</SSOCredential>");
			
			return sb.ToString();
		}

		/// <summary> Serializes an array of SSOCredential into a valid xml string.
		/// 
		/// </summary>
		/// <param name="array">the array of SSOCredential to be serialized.
		/// 
		/// </param>
		/// <returns> The xml serialized representation of the array of SSOCredential.
		/// 
		/// 
		/// </returns>
		public static System.String writeArrayOfSSOCredentialAsXml(SSOCredential[] array)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<ArrayOfSSOCredential>");
			// A null array throws here, and so does a null entry. An empty array gives
			// "<ArrayOfSSOCredential></ArrayOfSSOCredential>".
			for (int i = 0; i < array.Length; i++)
			{
				// The newline before each credential only separates entries for reading. The
				// parser sees each entry as a child node.
				sb.Append("\n" + array[i].ToString());
			}
			sb.Append("</ArrayOfSSOCredential>");
			
			return sb.ToString();
		}


		/// <summary> Deserializes an array of SSOCredential from an xml serialized form of SSOCredential<br>
		/// 
		/// </summary>
		/// <param name="iCredentialArray">the xml sting serialized version of SSOCredential.
		/// 
		/// </param>
		/// <returns> an array of SSOCredential.
		/// 
		/// 
		/// 
		/// </returns>
		public static SSOCredential[] readArrayOfSSOCredentialFromXML(System.String iCredentialArray)
		{
			java.io.StringReader stream = new java.io.StringReader(iCredentialArray);
			
			CATXMLNode root = CATXMLNode.createNode(stream);
			java.util.Vector lstSSOCredential = new java.util.Vector();
			
			// Any other root tag gives an empty array rather than an error.
			if ("ArrayOfSSOCredential".Equals(root.getTag()))
			{
				
				java.util.Enumeration e = root.getChildren();
				while (e.hasMoreElements())
				{
					CATXMLNode node = (CATXMLNode) e.nextElement();
					// Children that are not SSOCredential elements come back as null and are still
					// stored. The array keeps one slot per child, in document order.
					SSOCredential oSSOCredential = readFromXMLNode(node);
					lstSSOCredential.addElement(oSSOCredential);
				}
				
				// The Vector is copied into a typed array because its elements are untyped
				// objects.
				SSOCredential[] lArraySSOCredential = new SSOCredential[lstSSOCredential.size()];
				for (int i = 0; i < lstSSOCredential.size(); i++)
				{
					lArraySSOCredential[i] = (SSOCredential) lstSSOCredential.elementAt(i);
				}
				
				return lArraySSOCredential;
			}
			else
			{
				return new SSOCredential[0];
			}
		}
		
		
		/// <summary> Deserializes a SSOCredential object from an xml serialized form of SSOCredential.
		/// 
		/// </summary>
		/// <param name="iCredential">a string reference to the xml serialized SSOCredential.
		/// 
		/// </param>
		/// <returns> a SSOCredential object mapped to the Xml serialized form.
		/// 
		/// </returns>
		public static SSOCredential readFromString(System.String iCredential)
		{
			java.io.StringReader stream = new java.io.StringReader(iCredential);
			CATXMLNode root = CATXMLNode.createNode(stream);
			// If the root tag is not SSOCredential, this returns null.
			SSOCredential sSO = readFromXMLNode(root);
			stream.close();
			return sSO;
		}
		
		
		/// <summary> Converts an XML node into a SSOCredential object.
		/// 
		/// </summary>
		/// <param name="root">a reference to a CATXMLNode object.
		/// 
		/// </param>
		/// <returns> the SSOCredential mapped to the XML node.
		/// 
		/// </returns>
		private static SSOCredential readFromXMLNode(CATXMLNode root)
		{
			
			// Only an exact, case-sensitive tag match is accepted; anything else returns null.
			if (root.getTag().Equals("SSOCredential"))
			{
				
				SSOCredential lSSOCredential = new SSOCredential();
				// Missing attributes become empty strings instead of null. As a result, a null
				// value written out as an empty attribute reads back as "".
				lSSOCredential.setCredentialApplicationID(root.getAttr("applicationID", ""));
				lSSOCredential.setCredentialApplicationType(root.getAttr("applicationType", ""));
				lSSOCredential.setCredentialName(root.getAttr("name", ""));
				lSSOCredential.setCredentialValue(root.getContent());
				lSSOCredential.setOwner(root.getAttr("owner", ""));
				
				java.util.Enumeration e = root.getChildren();
				while (e.hasMoreElements())
				{
					CATXMLNode childObj = (CATXMLNode) e.nextElement();
					// If several descriptor children are present, each one replaces the previous
					// one, so the last one wins. Other child tags are ignored.
					if (childObj.getTag().Equals("SSOCredentialDescriptor"))
					{
						
						SSOCredentialDescriptor descriptor = new SSOCredentialDescriptor();
						
						descriptor.setName(childObj.getAttr("name", ""));
						descriptor.setType(childObj.getAttr("type", ""));
						descriptor.setValidator(childObj.getAttr("validator", ""));
						System.String pwdState = childObj.getAttr("passwordState", "false");
						// Only the exact text "true" sets the flag. A missing attribute, "True" or
						// any other value reads as false.
						descriptor.setPasswordState(pwdState.Equals("true"));
						System.String hiddenState = childObj.getAttr("hiddenState", "false");
						descriptor.setHiddenState(hiddenState.Equals("true"));
						
						lSSOCredential.setDescriptor(descriptor);
					}
				}
				return lSSOCredential;
			}
			return null;
		}
	}
}
