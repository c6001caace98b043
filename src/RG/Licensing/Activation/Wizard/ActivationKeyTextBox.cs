/*
 * A text box for activation keys that upper-cases input, accepts only letters, digits and hyphens,
 * and caps the length at 24.
 */
using System;
using System.Windows.Forms;

namespace RG.Licensing.Activation.Wizard
{
	public class ActivationKeyTextBox : TextBox
	{
		public ActivationKeyTextBox()
		{
			this.MaxLength = 24;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Assigning Text moves the caret, so its position is saved and restored.
			int selectionStart = base.SelectionStart;
			base.Text = base.Text.ToUpper();
			this.SelectionStart = selectionStart;
			base.OnTextChanged(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Control characters such as Backspace still pass through.
			if (!char.IsLetter(e.KeyChar) && e.KeyChar != '-' && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		public bool ValidActivationKey
		{
			get
			{
				return base.Text.Length == 24;
			}
		}
	}
}
