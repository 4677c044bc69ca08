namespace Nester.UIControllers
{
    using System.Windows.Forms;
	using UI;

    internal partial class ProcessControler
    {
    }
}
