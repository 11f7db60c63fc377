/*
 * Shows compile error text, one error per line, in the read-only multiline text box that SetErrors
 * fills.
 */
using System.Windows.Forms;

namespace Weldetec.Scripting
{
    /// <summary>
    /// Lists a script's compile errors.
    /// </summary>
    public partial class ScriptErrorsForm : Form
    {
        public ScriptErrorsForm()
        {
            InitializeComponent();
        }

        public void SetErrors(string errors)
        {
            textBoxErrors.Text = errors;
            // Leaves the caret at the start with no text selected.
            textBoxErrors.Select(0, 0);
        }
    }
}
