/*
 * Parses query-string style text into a Hashtable from names to values. Everything up to the first
 * '?' is dropped, the rest is split on '&', and each pair is split at its first '='. The table is
 * created on the first addParameter. As a result, a new instance, or one whose text had no pairs,
 * returns null from both getters rather than empty results.
 */
using java.util;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")]
	public class BOparameters : BOBaseType
	{
		[JavaFlags(0)]
		public Hashtable _parameters;
		
		public BOparameters(System.String parameters)
		{
			_parameters = null;
			extractParameters(parameters);
		}
		
		public BOparameters()
		{
			_parameters = null;
		}
		
		private void  extractParameters(System.String parameters)
		{
			// For "page?a=1&b=x=y" this keeps "a=1&b=x=y", giving a=1 and b="x=y" because only the
			// first '=' splits. Tokens without '=' are skipped, and a repeated name overwrites the
			// earlier value through Hashtable.put.
			int i = parameters.IndexOf('?');
			if (i != -1)
				parameters = parameters.Substring(i + 1);
			StringTokenizer stringtokenizer = new StringTokenizer(parameters, "&");
			while (stringtokenizer.hasMoreTokens())
			{
				System.String s = stringtokenizer.nextToken();
				i = s.IndexOf('=');
				if (i != -1)
					addParameter(s.Substring(0, (i) - (0)), s.Substring(i + 1));
			}
		}
		
		public virtual void  addParamters(System.String parameters)
		{
			extractParameters(parameters);
		}
		
		public virtual void  addParameter(System.String name, System.String value)
		{
			if (_parameters == null)
				_parameters = new Hashtable();
			_parameters.put(name, value);
		}
		
		public virtual System.String getParameterValue(System.String name)
		{
			if (_parameters == null || name == null)
				return null;
			else
				return (System.String) _parameters.get(name);
		}
		
		public virtual System.String[] getListOfParameters()
		{
			if (_parameters == null)
				return null;
			// The array is sized from the table before the keys are enumerated. Names therefore
			// come out in Hashtable key order, not in the order they were added.
			int i = _parameters.size();
			System.String[] names = new System.String[i];
			int j = 0;
			Enumeration enumeration = _parameters.keys();
			while (enumeration.hasMoreElements()) 
			{
				System.Console.Out.WriteLine(new System.Text.StringBuilder().Append("*******BOparameters getListOfParameters bc=").Append(j).ToString());
				names[j++] = (System.String) enumeration.nextElement();
			}
			return names;
		}

        public virtual System.String getXMLDescription()
        {
            return "";
        }
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
