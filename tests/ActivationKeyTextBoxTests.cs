/*
 * Checks the activation key text box: lower-case text reads back upper-cased, key presses are let
 * through or blocked, and ValidActivationKey turns true for a full key.
 */
using System.Reflection;
using System.Windows.Forms;
using RG.Licensing.Activation.Wizard;
using Xunit;

namespace RG.Licensing.Tests
{
	public class ActivationKeyTextBoxTests
	{
		/// <summary>
		/// OnKeyPress is not public, so it is invoked by reflection; Handled comes back true when
		/// the box swallowed the character.
		/// </summary>
		internal static bool Blocked(ActivationKeyTextBox box, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			typeof(ActivationKeyTextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
			return e.Handled;
		}

		[Fact]
		public void UpperCasesFiltersKeysAndValidatesLength()
		{
			ActivationKeyTextBox box = new ActivationKeyTextBox();

			box.Text = "abcd-12";
			Assert.Equal("ABCD-12", box.Text);

			Assert.False(Blocked(box, 'q'));
			Assert.False(Blocked(box, '7'));
			Assert.False(Blocked(box, '-'));
			Assert.False(Blocked(box, '\b'));
			Assert.True(Blocked(box, ' '));
			Assert.True(Blocked(box, '_'));

			// Seven characters such as ABCD-12 are not yet a key; the 24-character
			// ActivatorTests.Key is.
			Assert.False(box.ValidActivationKey);
			box.Text = ActivatorTests.Key;
			Assert.True(box.ValidActivationKey);
		}
	}
}
