namespace Nester.UI
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Rewriter;

    /// <summary>
    /// Lists the transformations and switches each on or off; the rewriting uses those that are on.
    /// </summary>
    internal partial class MutationSelectionSubDlg : Form
    {
        private readonly IList<Transformation> transformations;

        internal MutationSelectionSubDlg(IList<Transformation> transformations)
        {
            InitializeComponent();
            this.transformations = transformations;
            foreach (Transformation transformation in transformations)
                clbTransformations.Items.Add(transformation.Name, transformation.Enabled);
        }

        private void clbTransformations_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            transformations[e.Index].Enabled = e.NewValue == CheckState.Checked;
        }
    }
}
