/*
 * Two-page wizard that deactivates a key online. Next is enabled on the first page once the text
 * box reports a valid activation key. Moving to the result page locks navigation and starts a
 * background worker. The worker builds a StandAloneActivator from the constructor's values and
 * calls DeactivateOnline with the typed key. On completion, the activator's Result and Message
 * decide what is shown: success with Next enabled to finish, or failure with Cancel enabled to
 * close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RG.Gui.Wizard;
using RG.Licensing.Activation;
using RG.Licensing.Activation.Wizard;

namespace RG.Licensing
{
	public class DeactivationForm : Form
	{
		internal uint keyId;
		internal string initialLicenseKey;
		internal int programId;
		internal string productName;
		internal IContainer components;
		internal Wizard wizardControl;
		internal WizardPage deactivatePage;
		internal Header deactivateHeader;
		internal Label infoLabel;
		internal BackgroundWorker deactivationWorker;
		internal GroupBox activationKeyGroup;
		internal Label activationKeyLabel;
		internal Label progressLabel;
		internal Label supportLabel;
		internal Label errorLabel;
		internal Label resultLabel;
		internal ActivationKeyTextBox activationKeyTextBox;
		internal WizardPage resultPage;
		internal Header resultHeader;

		public DeactivationForm(uint keyID, string initialLicenseKey, int programID, string productName)
		{
			this.keyId = keyID;
			this.initialLicenseKey = initialLicenseKey;
			this.programId = programID;
			this.productName = productName;
			this.InitializeComponent();
		}

		private void DeactivationForm_Load(object sender, EventArgs e)
		{
			base.Text = this.productName + " - Deactivation Wizard";
			// The label's resource text is used as a format string, so a {0} placeholder in it
			// receives the product name.
			this.infoLabel.Text = string.Format(this.infoLabel.Text, this.productName);
			this.deactivateHeader.Title = this.resultHeader.Title = this.productName;
		}

		private void wizard_Load(object sender, EventArgs e)
		{
			this.wizardControl.NextEnabled = false;
		}

		private void txtActivationKey_TextChanged(object sender, EventArgs e)
		{
			this.wizardControl.NextEnabled = this.activationKeyTextBox.ValidActivationKey;
		}

		private void txtActivationKey_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Letters, digits, hyphens and control keys such as Backspace get through; any other
			// typed character is dropped by marking the event handled.
			if (!char.IsLetter(e.KeyChar) && e.KeyChar != '-' && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void wizardPageResult_ShowFromNext(object sender, EventArgs e)
		{
			// All three buttons are disabled before the worker starts, so the user cannot leave or
			// re-enter the page during the call; calling RunWorkerAsync again on a busy worker
			// would throw.
			this.wizardControl.NextEnabled = false;
			this.wizardControl.BackEnabled = false;
			this.wizardControl.CancelEnabled = false;
			this.deactivationWorker.RunWorkerAsync();
		}

		private void deactivationWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			StandAloneActivator standAloneActivator = new StandAloneActivator(this.keyId, this.productName, this.programId, this.initialLicenseKey);
			// Exceptions from the online call are swallowed so the activator is still returned;
			// its Result then stays false unless it was set before the exception.
			try
			{
				standAloneActivator.DeactivateOnline(this.activationKeyTextBox.Text);
			}
			catch
			{
			}
			e.Result = standAloneActivator;
		}

		private void deactivationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			StandAloneActivator standAloneActivator = (StandAloneActivator)e.Result;
			if (standAloneActivator != null)
			{
				if (standAloneActivator.Result)
				{
					this.progressLabel.Visible = true;
					this.progressLabel.Text = "Deactivation Successful";
					this.resultLabel.Visible = true;
					this.resultLabel.Text = "Your software has been successfully deactivated. You can now activate it on a different machine.";
					this.errorLabel.Visible = false;
					this.supportLabel.Visible = false;
					this.wizardControl.BackEnabled = false;
					this.wizardControl.CancelEnabled = false;
					this.wizardControl.NextEnabled = true;
					return;
				}
				// On failure, Cancel stays enabled as the way to close the wizard, and the
				// activator's Message explains the error.
				this.progressLabel.Visible = false;
				this.resultLabel.Visible = true;
				this.resultLabel.Text = "The deactivation process has failed.";
				this.errorLabel.Text = standAloneActivator.Message;
				this.errorLabel.Visible = true;
				this.supportLabel.Visible = true;
				this.wizardControl.BackEnabled = false;
				this.wizardControl.CancelEnabled = true;
				this.wizardControl.NextEnabled = false;
				return;
			}
			else
			{
				this.progressLabel.Visible = false;
				this.resultLabel.Visible = true;
				this.resultLabel.Text = "The deactivation process has failed.";
				this.errorLabel.Text = "Could not create the activator object.";
				this.errorLabel.Visible = true;
				this.supportLabel.Visible = true;
				return;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DeactivationForm));
			this.deactivationWorker = new BackgroundWorker();
			this.wizardControl = new Wizard();
			this.deactivatePage = new WizardPage();
			this.activationKeyGroup = new GroupBox();
			this.activationKeyTextBox = new ActivationKeyTextBox();
			this.activationKeyLabel = new Label();
			this.infoLabel = new Label();
			this.deactivateHeader = new Header();
			this.resultPage = new WizardPage();
			this.progressLabel = new Label();
			this.supportLabel = new Label();
			this.errorLabel = new Label();
			this.resultLabel = new Label();
			this.resultHeader = new Header();
			this.wizardControl.SuspendLayout();
			this.deactivatePage.SuspendLayout();
			this.activationKeyGroup.SuspendLayout();
			this.resultPage.SuspendLayout();
			base.SuspendLayout();
			this.deactivationWorker.DoWork += new DoWorkEventHandler(this.deactivationWorker_DoWork);
			this.deactivationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.deactivationWorker_RunWorkerCompleted);
			this.wizardControl.Controls.Add(this.deactivatePage);
			this.wizardControl.Controls.Add(this.resultPage);
			this.wizardControl.Dock = DockStyle.Fill;
			this.wizardControl.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.wizardControl.Location = new Point(0, 0);
			this.wizardControl.Name = "wizard";
			this.wizardControl.Pages.AddRange(new WizardPage[]
			{
				this.deactivatePage,
				this.resultPage
			});
			this.wizardControl.Size = new Size(514, 372);
			this.wizardControl.TabIndex = 0;
			this.wizardControl.Load += new EventHandler(this.wizard_Load);
			this.deactivatePage.Controls.Add(this.activationKeyGroup);
			this.deactivatePage.Controls.Add(this.infoLabel);
			this.deactivatePage.Controls.Add(this.deactivateHeader);
			this.deactivatePage.Dock = DockStyle.Fill;
			this.deactivatePage.IsFinishPage = false;
			this.deactivatePage.Location = new Point(0, 0);
			this.deactivatePage.Name = "wizardPageDeactivate";
			this.deactivatePage.Size = new Size(514, 324);
			this.deactivatePage.TabIndex = 1;
			this.activationKeyGroup.Controls.Add(this.activationKeyTextBox);
			this.activationKeyGroup.Controls.Add(this.activationKeyLabel);
			this.activationKeyGroup.Location = new Point(12, 165);
			this.activationKeyGroup.Name = "grpActivationKey";
			this.activationKeyGroup.Size = new Size(490, 71);
			this.activationKeyGroup.TabIndex = 11;
			this.activationKeyGroup.TabStop = false;
			this.activationKeyTextBox.Location = new Point(98, 28);
			this.activationKeyTextBox.MaxLength = 24;
			this.activationKeyTextBox.Name = "txtActivationKey";
			this.activationKeyTextBox.Size = new Size(199, 21);
			this.activationKeyTextBox.TabIndex = 6;
			this.activationKeyTextBox.TextChanged += new EventHandler(this.txtActivationKey_TextChanged);
			this.activationKeyTextBox.KeyPress += new KeyPressEventHandler(this.txtActivationKey_KeyPress);
			this.activationKeyLabel.AutoSize = true;
			this.activationKeyLabel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.activationKeyLabel.Location = new Point(12, 33);
			this.activationKeyLabel.Name = "lblActivationKey";
			this.activationKeyLabel.Size = new Size(80, 13);
			this.activationKeyLabel.TabIndex = 5;
			this.activationKeyLabel.Text = "Activation Key:";
			this.infoLabel.Location = new Point(12, 78);
			this.infoLabel.Name = "lblDeactivationInfo";
			this.infoLabel.Size = new Size(490, 81);
			this.infoLabel.TabIndex = 1;
			this.infoLabel.Text = resources.GetString("lblDeactivationInfo.Text");
			this.deactivateHeader.BackColor = SystemColors.Control;
			this.deactivateHeader.CausesValidation = false;
			this.deactivateHeader.Description = "Deactivation Wizard";
			this.deactivateHeader.Dock = DockStyle.Top;
			this.deactivateHeader.Image = (Image)resources.GetObject("headerDeactivationInfo.Image");
			this.deactivateHeader.Location = new Point(0, 0);
			this.deactivateHeader.Name = "headerDeactivationInfo";
			this.deactivateHeader.Size = new Size(514, 64);
			this.deactivateHeader.TabIndex = 0;
			this.deactivateHeader.Title = "Title";
			this.resultPage.Controls.Add(this.progressLabel);
			this.resultPage.Controls.Add(this.supportLabel);
			this.resultPage.Controls.Add(this.errorLabel);
			this.resultPage.Controls.Add(this.resultLabel);
			this.resultPage.Controls.Add(this.resultHeader);
			this.resultPage.Dock = DockStyle.Fill;
			this.resultPage.IsFinishPage = true;
			this.resultPage.Location = new Point(0, 0);
			this.resultPage.Name = "wizardPageResult";
			this.resultPage.Size = new Size(514, 324);
			this.resultPage.TabIndex = 2;
			this.resultPage.ShowFromNext += new EventHandler(this.wizardPageResult_ShowFromNext);
			this.progressLabel.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.progressLabel.Location = new Point(12, 167);
			this.progressLabel.Name = "lblDeactivationProgress";
			this.progressLabel.Size = new Size(490, 26);
			this.progressLabel.TabIndex = 17;
			this.progressLabel.Text = "Deactivating, please wait...";
			this.progressLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.supportLabel.Location = new Point(12, 286);
			this.supportLabel.Name = "lblSupport";
			this.supportLabel.Size = new Size(490, 26);
			this.supportLabel.TabIndex = 16;
			this.supportLabel.Text = "For technical assistance please contact support@softvendor.example";
			this.supportLabel.Visible = false;
			this.errorLabel.Location = new Point(12, 106);
			this.errorLabel.Name = "lblError";
			this.errorLabel.Size = new Size(490, 26);
			this.errorLabel.TabIndex = 15;
			this.errorLabel.Text = "?";
			this.errorLabel.Visible = false;
			this.resultLabel.Location = new Point(12, 80);
			this.resultLabel.Name = "lblResult";
			this.resultLabel.Size = new Size(490, 26);
			this.resultLabel.TabIndex = 14;
			this.resultLabel.Text = "?";
			this.resultLabel.Visible = false;
			this.resultHeader.BackColor = SystemColors.Control;
			this.resultHeader.CausesValidation = false;
			this.resultHeader.Description = "Deactivation Wizard";
			this.resultHeader.Dock = DockStyle.Top;
			this.resultHeader.Image = (Image)resources.GetObject("headerDeactivationResult.Image");
			this.resultHeader.Location = new Point(0, 0);
			this.resultHeader.Name = "headerDeactivationResult";
			this.resultHeader.Size = new Size(514, 64);
			this.resultHeader.TabIndex = 0;
			this.resultHeader.Title = "Title";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(514, 372);
			base.Controls.Add(this.wizardControl);
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "DeactivationForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Load += new EventHandler(this.DeactivationForm_Load);
			this.wizardControl.ResumeLayout(false);
			this.deactivatePage.ResumeLayout(false);
			this.activationKeyGroup.ResumeLayout(false);
			this.activationKeyGroup.PerformLayout();
			this.resultPage.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
