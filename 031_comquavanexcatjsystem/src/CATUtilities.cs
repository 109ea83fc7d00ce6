using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// File searches under the install path, and the text forms of binary documents. An install
	/// path may list several roots, separated by ';' or the platform's path separator; a search
	/// looks in each root in turn.
	/// </summary>
	public class CATUtilities
	{
		private static System.String[] getRoots(System.String iInstallPath)
		{
			if (iInstallPath == null)
				return new System.String[0];
			java.util.Vector roots = new java.util.Vector();
			java.util.StringTokenizer st = new java.util.StringTokenizer(iInstallPath, ";" + java.io.File.pathSeparator);
			while (st.hasMoreTokens())
			{
				System.String root = st.nextToken().Trim();
				if (root.Length > 0)
					roots.addElement(root);
			}
			System.String[] result = new System.String[roots.size()];
			roots.copyInto(result);
			return result;
		}

		/// <summary>
		/// The first existing file of that relative path under the roots; null when there is none.
		/// </summary>
		public static java.io.File searchFile(System.String iInstallPath, System.String iRelativePath)
		{
			System.String[] roots = getRoots(iInstallPath);
			for (int i = 0; i < roots.Length; i++)
			{
				java.io.File file = new java.io.File(roots[i], iRelativePath);
				if (file.exists())
					return file;
			}
			return null;
		}

		/// <summary>
		/// The files of the folder under the roots whose name ends with the suffix, sorted by
		/// name; a name found under an earlier root hides the same name under a later one.
		/// </summary>
		public static java.io.File[] searchFiles(System.String iInstallPath, System.String iFolder, System.String iSuffix)
		{
			java.util.Hashtable found = new java.util.Hashtable();
			java.util.Vector names = new java.util.Vector();
			System.String[] roots = getRoots(iInstallPath);
			for (int i = 0; i < roots.Length; i++)
			{
				java.io.File folder = new java.io.File(roots[i], iFolder);
				java.io.File[] files = folder.listFiles();
				if (files == null)
					continue;
				for (int j = 0; j < files.Length; j++)
				{
					System.String name = files[j].getName();
					if (files[j].isFile() && name.EndsWith(iSuffix, StringComparison.Ordinal) && found.get(name) == null)
					{
						found.put(name, files[j]);
						names.addElement(name);
					}
				}
			}
			sort(names);
			java.io.File[] result = new java.io.File[names.size()];
			for (int i = 0; i < result.Length; i++)
				result[i] = (java.io.File) found.get(names.elementAt(i));
			return result;
		}

		/// <summary>
		/// The names, without the extension, of the files that searchFiles finds.
		/// </summary>
		public static System.String[] searchFileNames(System.String iInstallPath, System.String iFolder, System.String iExtension)
		{
			java.io.File[] files = searchFiles(iInstallPath, iFolder, iExtension);
			System.String[] names = new System.String[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				System.String name = files[i].getName();
				names[i] = name.Substring(0, name.Length - iExtension.Length);
			}
			return names;
		}

		/// <summary>
		/// Sorts a vector of strings (or other Comparable objects) in place.
		/// </summary>
		public static void sort(java.util.Vector iVector)
		{
			System.Object[] items = new System.Object[iVector.size()];
			iVector.copyInto(items);
			System.Array.Sort(items, (a, b) => (a is System.String && b is System.String) ? System.String.CompareOrdinal((System.String) a, (System.String) b) : ((java.lang.Comparable) a).compareTo(b));
			iVector.removeAllElements();
			for (int i = 0; i < items.Length; i++)
				iVector.addElement(items[i]);
		}

		/// <summary>
		/// A binary document as text that can travel as a document name (base64).
		/// </summary>
		public static System.String encodeBinary(sbyte[] iData)
		{
			if (iData == null)
				return null;
			return System.Convert.ToBase64String((byte[]) (System.Array) iData);
		}

		/// <summary>
		/// The bytes of a text made by encodeBinary; null for null.
		/// </summary>
		public static sbyte[] decodeBinary(System.String iText)
		{
			if (iText == null)
				return null;
			return (sbyte[]) (System.Array) System.Convert.FromBase64String(iText);
		}

		/// <summary>
		/// The UTF-8 bytes of a text as hexadecimal digits.
		/// </summary>
		public static System.String encodeToHexString(System.String iText)
		{
			if (iText == null)
				return null;
			return System.Convert.ToHexString(System.Text.Encoding.UTF8.GetBytes(iText));
		}

		/// <summary>
		/// The text of encodeToHexString; null when the argument is null or not hexadecimal.
		/// </summary>
		public static System.String decodeFromHexString(System.String iHex)
		{
			if (iHex == null)
				return null;
			try
			{
				return System.Text.Encoding.UTF8.GetString(System.Convert.FromHexString(iHex));
			}
			catch (System.FormatException)
			{
				return null;
			}
		}
	}
}
