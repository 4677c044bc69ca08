/*
 * Contract for an element with a result-labelled name, result totals, and a WinForms TreeNode
 * builder.
 */
using System.Windows.Forms;

namespace Nester.UIControllers
{
	public interface ITreeElement
	{
		string NameWithResults
		{
			get;
		}

		ResultTripple TotalResults
		{
			get;
		}

		TreeNode MakeTree();
	}
}
