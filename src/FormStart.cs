/*
 * Shows a start screen with a message and two buttons. Try closes the dialog with OK, and Buy
 * opens purchaseLink. Both public fields are read late, so callers may set them after construction
 * but before showing the form.
 */
using System.Diagnostics;
using System.Windows.Forms;
using QuaviNor.Data;

namespace QuaviNor.Reg
{
    public class FormStart : Form
    {
        public string message, productCode, purchaseLink;

        public FormStart(ref Profile profile)
        {
            Label labelMessage = new Label { Dock = DockStyle.Fill };
            Button buttonTry = new Button { Text = "Try", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button buttonBuy = new Button { Text = "Buy", Dock = DockStyle.Bottom };
            buttonBuy.Click += delegate { Process.Start(purchaseLink); };
            // Pressing Enter triggers Try.
            AcceptButton = buttonTry;
            Controls.AddRange(new Control[] { labelMessage, buttonTry, buttonBuy });
            Load += delegate { labelMessage.Text = message; };
        }
    }
}
