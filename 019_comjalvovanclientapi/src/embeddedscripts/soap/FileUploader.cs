/*
 * Uploads one local file to a fixed URL as a multipart/form-data POST and turns the server's XML
 * reply into a string. upload builds the part header and closing boundary as strings and sizes a
 * read buffer from the file length. It writes the header, the raw file bytes and the trailer to
 * one connection stream, then reads back a single line of XML. A fault element in that reply
 * becomes a SOAPException carrying the parsed fault; otherwise the text node three levels below
 * the root element is returned, so the reply must have exactly that nesting.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.quavanex.xmlparser.xmlutils;

using org.w3c.dom;
using NodeList = org.w3c.dom.NodeList;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	public class FileUploader
	{
		/// <summary>
		/// Set once by the constructor; each upload call opens a new connection to this URL.
		/// </summary>
		private System.String targetURL;
		
		/// <summary> Constructor
		/// 
		/// Params:    targetURL - URL that this thing will POST to
		/// 
		/// </summary>
		public FileUploader(System.String targetURL)
		{
			this.targetURL = targetURL;
		}

		/// <summary> 
		/// Send a multipart/form post to the targetUrl with a filename and something to upload.
		/// upload() returns a String containing the Jalvovan id of the file saved or throws an 
		/// exception if there is a problem.
		/// The "thefile" is the "name" field for the input 'type=File' parameter.
		/// 
		/// Params:    filename - name of file to upload
		/// 
		/// </summary>
		public virtual System.String upload(System.String filename)
		{
			int bufsizeMin = 1000000;
			int bufsizeMax = 1000000 * 5;
			
			System.String boundary = "---------------------------7d12198401fa";
			
			java.io.File file = new java.io.File(filename);
			// The buffer is a quarter of the file, capped at 5,000,000 bytes. A 10,000,000-byte
			// file reads in 2,500,000-byte chunks and a 40,000,000-byte file hits the cap. A
			// 3-byte file gives 0, so it falls back to the full file length.
			bufsizeMin = (int) (file.length() / 4);
			if (bufsizeMin > bufsizeMax)
				bufsizeMin = bufsizeMax;
			if (bufsizeMin == 0)
				bufsizeMin = (int) file.length();
			
			System.String part = "--" + boundary + "\r\n";
			part = part + "Content-Disposition: form-data; name=\"thefile\"; filename=\"" + file.getName() + "\"\r\n";
			part = part + "Content-Type" + ": application/octet-stream\r\n";
			
			System.String finish = "\r\n";
			finish = finish + "--" + boundary + "--\r\n";
			
			java.io.PrintWriter @out = null;
			java.io.BufferedReader rd = null;
			
			java.net.URL url = new java.net.URL(targetURL);

			java.net.HttpURLConnection connection = (java.net.HttpURLConnection) url.openConnection();
			connection.setRequestMethod("POST");
			connection.setRequestProperty("Content-Type", "multipart/form-data; boundary=" + boundary);
			connection.setRequestProperty("Content-Length", java.lang.Long.toString(StringImpl.length(part) + file.length() + StringImpl.length(finish)));
			connection.setRequestProperty("Cache-Control", "no-cache");
			connection.setDoInput(true);
			connection.setDoOutput(true);
			
			java.io.OutputStream os = connection.getOutputStream();
			
			@out = new java.io.PrintWriter(os);
			// println adds a line break after the part's own CRLF, which gives the blank line that
			// ends the part headers. The flush pushes this text out before the raw bytes go
			// straight to os.
			@out.println(part);
			@out.flush();
			
			// Read the file
			java.io.FileInputStream fis = new java.io.FileInputStream(file);
			
			sbyte[] bbuf = new sbyte[bufsizeMin];
			
			int bytesRead = fis.read(bbuf);
			// Copies until read reports no more bytes, and each write sends only the bytesRead
			// bytes of a partial read.
			while (bytesRead > 0)
			{
				os.write(bbuf, 0, bytesRead);
				bytesRead = fis.read(bbuf);
			}

			os.flush();
			fis.close();
			
			@out.println(finish);
			@out.flush();
			
			rd = new java.io.BufferedReader(new java.io.InputStreamReader(connection.getInputStream()));
			
			int responseStatus = connection.getResponseCode();
			
			System.String responseMessage = connection.getResponseMessage();
			
			if (responseStatus != 200)
			{
				rd.close();
				throw new java.lang.Exception("HTTP error " + responseStatus + ": " + responseMessage);
			}
			
			// Only the first line of the reply is parsed, so the whole XML answer must arrive on
			// one line.
			System.String requestResult = rd.readLine();
			
			rd.close();

			XMLReader xmlReader = new XMLReader();
			
			xmlReader.setFeature("http://apache.org/xml/features/dom/include-ignorable-whitespace", true);
			// External general and parameter entities are not resolved while the reply is parsed.
			xmlReader.setFeature("http://xml.org/sax/features/external-general-entities", false);
			xmlReader.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			
			java.io.StringReader stringReader = new java.io.StringReader(requestResult);
			org.xml.sax.InputSource input = new org.xml.sax.InputSource(stringReader);
			
			xmlReader.parse(input);
			
			NodeList elem = null;
			elem = xmlReader.getDocument().getElementsByTagName(SOAPConstants.SOAP_FAULT);
			if (elem.getLength() != 0)
			{
				//  An error occured
				SOAPFault sfault = SOAPResponse.unmarshalFault(xmlReader.getDocument());
				throw new SOAPException(sfault, sfault.getDescription());
			}

			//  OK
			return xmlReader.getDocument().getDocumentElement().getFirstChild().getFirstChild().getFirstChild().getNodeValue();
			
		}
		public virtual System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
		    return ObjectImpl.jloToString(this);
		}
	}
}
