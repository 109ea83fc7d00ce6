using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdgworkplace
{
	/// <summary>
	/// Generates the workplaces for the V5 client: for each workplace chosen, &lt;name&gt;.V5.txt,
	/// a "title = URL" line for each of its pages.
	/// </summary>
	public class CATWorkplaceV5
	{
		public CATWorkplaceV5()
		{
		}

		public virtual void generateV5Workplaces(CATWorkplaceServices iServices)
		{
			CATWorkplaceProfile[] profiles = iServices.getWorkplaceProfile();
			for (int i = 0; profiles != null && i < profiles.Length; i++)
			{
				if (!profiles[i].ShowFlg)
					continue;
				System.Text.StringBuilder text = new System.Text.StringBuilder("# " + profiles[i].getName(0) + "\n");
				System.String[][] pages = profiles[i].getPages();
				for (int p = 0; p < pages.Length; p++)
					text.Append(pages[p][1]).Append(" = ").Append(iServices.getAppConfig().getURL(pages[p][0])).Append("\n");
				iServices.writeResult(profiles[i].getName(1) + ".V5.txt", text.ToString());
			}
		}
	}
}
