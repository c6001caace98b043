using System.Windows.Forms;
using RG.Licensing.Activation;
using Xunit;

namespace RG.Licensing.Tests
{
	public class FormTests : AccountServiceFixture
	{
		/// <summary>
		/// CheckLicense runs first, so the form gets a checker in the unregistered state that
		/// LicenseCheckerTests expects.
		/// </summary>
		internal static ActivationForm ShowActivationForm()
		{
			LicenseChecker checker = LicenseCheckerTests.NewChecker();
			checker.CheckLicense(false, false);
			ActivationForm form = new ActivationForm(checker, 1001u, "LOCAL-INITIAL-KEY", 7, "RGLic Test", 30, false, true, "http://vendor.example/purchase");
			form.Show();
			return form;
		}

		[Fact]
		public void ActivationWizardRefusesAnUnknownKey()
		{
			ActivationForm form = ShowActivationForm();
			// Activate now is checked at start, so the first Next leads to the key page.
			form.wizardControl.nextButton.PerformClick();
			Assert.Same(form.activatePage, form.wizardControl.page);

			form.keyTextBox.Text = ActivatorTests.Key;
			form.wizardControl.nextButton.PerformClick();

			// A refused key keeps the wizard on the key page with the reason shown in the label.
			Assert.Same(form.activatePage, form.wizardControl.page);
			Assert.StartsWith("Activation key not found.", form.validatingLabel.Text);
			form.wizardControl.cancelButton.PerformClick();
			Assert.Equal(DialogResult.Cancel, form.DialogResult);
		}

		[Fact]
		public void ActivationWizardSaysItCannotConnectWithoutTheServer()
		{
			// With the listener closed, the form's request to the account service cannot connect.
			server.Stop();
			ActivationForm form = ShowActivationForm();
			// NextTo goes straight to the key page without raising the first page's CloseFromNext,
			// as WizardTests checks.
			form.wizardControl.NextTo(form.activatePage);
			form.keyTextBox.Text = ActivatorTests.Key;

			form.wizardControl.nextButton.PerformClick();

			Assert.Same(form.activatePage, form.wizardControl.page);
			Assert.StartsWith("Cannot connect to the activation server.", form.validatingLabel.Text);
			// Next is enabled again after the failure, so the user can retry.
			Assert.True(form.wizardControl.NextEnabled);
			form.Close();
		}

		[Fact]
		public void ActivationWizardOffersNoTrialWithoutOneAndNeedsAFullKey()
		{
			ActivationForm form = ShowActivationForm();
			Assert.Equal("RGLic Test - Activation Wizard", form.Text);
			Assert.False(form.continueTrialRadio.Enabled);
			Assert.True(form.activateNowRadio.Checked);

			form.wizardControl.nextButton.PerformClick();
			// Two groups are not a full key, so Next stays disabled until the whole key is in.
			form.keyTextBox.Text = "ABCD-EFGH";
			Assert.False(form.wizardControl.NextEnabled);
			form.keyTextBox.Text = ActivatorTests.Key;
			Assert.True(form.wizardControl.NextEnabled);
			form.Close();
		}

		[Fact]
		public void ActivationWizardRegistersAValidEmailAndReportsTheRefusedRegistration()
		{
			ActivationForm form = ShowActivationForm();
			form.keyTextBox.Text = ActivatorTests.Key;
			form.wizardControl.NextTo(form.registerPage);
			form.firstNameTextBox.Text = "Jane";
			form.lastNameTextBox.Text = "Doe";
			// Despite the trailing space, the address must pass the form's check, as the hidden
			// validation label below shows.
			form.emailTextBox.Text = "jane.doe@example.online ";

			form.wizardControl.nextButton.PerformClick();

			Assert.False(form.registerValidationLabel.Visible);
			Assert.Same(form.finishPage, form.wizardControl.page);
			// The wizard reaches the finish page before the result is known; the result label
			// appears once the refused registration comes back.
			Assert.True(WaitFor(() => form.resultLabel.Visible));
			Assert.Equal("The activation process has failed.", form.resultLabel.Text);
			Assert.Equal("Activation key " + ActivatorTests.Key + " not found: no account to update.", form.errorLabel.Text);
			form.Close();
		}

		[Fact]
		public void DeactivationWizardReportsTheRefusedTransfer()
		{
			DeactivationForm form = new DeactivationForm(1001u, "LOCAL-INITIAL-KEY", 7, "RGLic Test");
			form.Show();
			Assert.Contains("RGLic Test", form.infoLabel.Text);
			Assert.False(form.wizardControl.NextEnabled);
			form.activationKeyTextBox.Text = ActivatorTests.Key;
			Assert.True(form.wizardControl.NextEnabled);

			form.wizardControl.nextButton.PerformClick();

			Assert.Same(form.resultPage, form.wizardControl.page);
			Assert.True(WaitFor(() => form.resultLabel.Visible));
			Assert.Equal("The deactivation process has failed.", form.resultLabel.Text);
			Assert.Equal("ElecKey stand-in: the product is not registered on this computer.", form.errorLabel.Text);
			Assert.True(form.wizardControl.CancelEnabled);
			form.Close();
		}
	}
}
