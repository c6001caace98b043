/*
 * Runs a four-page licensing wizard: a trial page showing the remaining trial days, an
 * activation-key page, a registration form and a finish page. Pressing Next on the key page looks
 * up the account for the typed key while the UI waits. It then routes to the finish page when the
 * account already has a first name, to the registration form when it has none, or back to the key
 * page on error. The accountRegistered flag carries that outcome to the finish page, which starts
 * either the activation worker directly or the registration worker, whose success chains into
 * activation. Worker results arrive in RunWorkerCompleted handlers, which set labels and wizard
 * buttons to show success or failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RG.Licensing.Activation
{
	public class ActivationForm : System.Windows.Forms.Form
	{
		internal System.ComponentModel.IContainer components;
		internal RG.Gui.Wizard.Wizard wizardControl;
		internal RG.Gui.Wizard.WizardPage trialPage;
		internal RG.Gui.Wizard.WizardPage activatePage;
		internal RG.Gui.Wizard.WizardPage registerPage;
		internal RG.Gui.Wizard.WizardPage finishPage;	
		internal System.Windows.Forms.RadioButton continueTrialRadio;
		internal System.Windows.Forms.Label chooseOptionLabel;
		internal System.Windows.Forms.RadioButton activateNowRadio;
		internal RG.Gui.Wizard.Header trialHeader;
		internal System.Windows.Forms.Label enterKeyLabel;
		internal RG.Gui.Wizard.Header activateHeader;
		internal RG.Gui.Wizard.Header registerHeader;
		internal System.Windows.Forms.Label registrationInfoLabel;
		internal System.Windows.Forms.Label progressLabel;
		internal RG.Gui.Wizard.Header finishHeader;
		internal System.Windows.Forms.Label supportLabel;
		internal System.Windows.Forms.Label resultLabel;
		internal System.ComponentModel.BackgroundWorker activationWorker;
		internal System.Windows.Forms.LinkLabel purchaseLinkLabel;
		internal System.ComponentModel.BackgroundWorker registrationWorker;
		internal System.Windows.Forms.Label validatingLabel;
		internal System.Windows.Forms.GroupBox trialGroupBox;
		internal System.Windows.Forms.ProgressBar daysLeftProgress;
		internal System.Windows.Forms.Label maxDaysLabel;
		internal System.Windows.Forms.Label minDaysLabel;
		internal System.Windows.Forms.Label remainingDaysLabel;
		internal System.Windows.Forms.Label trialInfoLabel;
		internal System.Windows.Forms.GroupBox activationKeyGroup;
		internal System.Windows.Forms.Label registerValidationLabel;
		internal System.Windows.Forms.GroupBox registerGroup;
		internal System.Windows.Forms.Label emailRequiredMark;
		internal System.Windows.Forms.Label lastNameRequiredMark;
		internal System.Windows.Forms.Label firstNameRequiredMark;
		internal System.Windows.Forms.TextBox emailTextBox;
		internal System.Windows.Forms.TextBox organizationTextBox;
		internal System.Windows.Forms.TextBox lastNameTextBox;
		internal System.Windows.Forms.TextBox firstNameTextBox;
		internal System.Windows.Forms.Label emailLabel;
		internal System.Windows.Forms.Label organizationLabel;
		internal System.Windows.Forms.Label lastNameLabel;
		internal System.Windows.Forms.Label firstNameLabel;
		internal System.Windows.Forms.Label requiredNoteLabel;
		internal RG.Licensing.Activation.Wizard.ActivationKeyTextBox keyTextBox;
		internal System.Windows.Forms.Label activationKeyLabel;
		/// <summary>
		/// Together with productName, programId and initialLicenseKey, this is passed unchanged to
		/// the StandAloneActivator built in activationWorker_DoWork.
		/// </summary>
		internal uint keyId;
		internal string productName;
		internal int programId;
		internal string initialLicenseKey;
		/// <summary>
		/// Supplies IsTrial and DaysLeft, which are read only when the form loads.
		/// </summary>
		internal LicenseChecker licenseChecker;
		/// <summary>
		/// Sets the upper end of the trial progress bar and the text of maxDaysLabel, replacing the
		/// designer's 30 at load.
		/// </summary>
		internal int trialTotalDays;
		internal System.Windows.Forms.Label errorLabel;
		/// <summary>
		/// When true, the wizard opens on the key page and its Back button stays disabled, so the
		/// trial page cannot be reached.
		/// </summary>
		internal bool skipTrial;
		/// <summary>
		/// Set by the key page's Next handler to true when the looked-up account already has a
		/// first name, so the finish page skips registration and activates at once.
		/// </summary>
		internal bool accountRegistered;
		/// <summary>
		/// Opened with Process.Start when the purchase link is clicked; the link is hidden unless
		/// showPurchaseLink is true.
		/// </summary>
		internal string purchaseUrl;

		public ActivationForm(LicenseChecker licenseChecker, uint keyID, string initialLicenseKey, int programID, 
			string productName, int trialTotalDays, bool skipTrial, bool showPurchaseLink, string purchaseUrl)
		{
			this.licenseChecker = licenseChecker;
			this.keyId = keyID;
			this.initialLicenseKey = initialLicenseKey;
			this.programId = programID;
			this.productName = productName;
			this.trialTotalDays = trialTotalDays;
			this.skipTrial = skipTrial;
			this.accountRegistered = false;
			this.purchaseUrl = purchaseUrl;
			InitializeComponent();
			// Must follow InitializeComponent, because that is where purchaseLinkLabel is created.
			this.purchaseLinkLabel.Visible = showPurchaseLink;	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
			this.activationWorker = new System.ComponentModel.BackgroundWorker();
			this.registrationWorker = new System.ComponentModel.BackgroundWorker();
			this.wizardControl = new RG.Gui.Wizard.Wizard();
			this.trialPage = new RG.Gui.Wizard.WizardPage();
			this.trialInfoLabel = new System.Windows.Forms.Label();
			this.trialGroupBox = new System.Windows.Forms.GroupBox();
			this.daysLeftProgress = new System.Windows.Forms.ProgressBar();
			this.maxDaysLabel = new System.Windows.Forms.Label();
			this.minDaysLabel = new System.Windows.Forms.Label();
			this.remainingDaysLabel = new System.Windows.Forms.Label();
			this.trialHeader = new RG.Gui.Wizard.Header();
			this.chooseOptionLabel = new System.Windows.Forms.Label();
			this.activateNowRadio = new System.Windows.Forms.RadioButton();
			this.continueTrialRadio = new System.Windows.Forms.RadioButton();
			this.finishPage = new RG.Gui.Wizard.WizardPage();
			this.progressLabel = new System.Windows.Forms.Label();
			this.supportLabel = new System.Windows.Forms.Label();
			this.errorLabel = new System.Windows.Forms.Label();
			this.resultLabel = new System.Windows.Forms.Label();
			this.finishHeader = new RG.Gui.Wizard.Header();
			this.registerPage = new RG.Gui.Wizard.WizardPage();
			this.registerValidationLabel = new System.Windows.Forms.Label();
			this.registerGroup = new System.Windows.Forms.GroupBox();
			this.emailRequiredMark = new System.Windows.Forms.Label();
			this.lastNameRequiredMark = new System.Windows.Forms.Label();
			this.firstNameRequiredMark = new System.Windows.Forms.Label();
			this.emailTextBox = new System.Windows.Forms.TextBox();
			this.organizationTextBox = new System.Windows.Forms.TextBox();
			this.lastNameTextBox = new System.Windows.Forms.TextBox();
			this.firstNameTextBox = new System.Windows.Forms.TextBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.organizationLabel = new System.Windows.Forms.Label();
			this.lastNameLabel = new System.Windows.Forms.Label();
			this.firstNameLabel = new System.Windows.Forms.Label();
			this.requiredNoteLabel = new System.Windows.Forms.Label();
			this.registrationInfoLabel = new System.Windows.Forms.Label();
			this.registerHeader = new RG.Gui.Wizard.Header();
			this.activatePage = new RG.Gui.Wizard.WizardPage();
			this.activationKeyGroup = new System.Windows.Forms.GroupBox();
			this.keyTextBox = new RG.Licensing.Activation.Wizard.ActivationKeyTextBox();
			this.activationKeyLabel = new System.Windows.Forms.Label();
			this.validatingLabel = new System.Windows.Forms.Label();
			this.purchaseLinkLabel = new System.Windows.Forms.LinkLabel();
			this.enterKeyLabel = new System.Windows.Forms.Label();
			this.activateHeader = new RG.Gui.Wizard.Header();
			this.wizardControl.SuspendLayout();
			this.trialPage.SuspendLayout();
			this.trialGroupBox.SuspendLayout();
			this.finishPage.SuspendLayout();
			this.registerPage.SuspendLayout();
			this.registerGroup.SuspendLayout();
			this.activatePage.SuspendLayout();
			this.activationKeyGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// activationWorker
			// 
			this.activationWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.activationWorker_DoWork);
			this.activationWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.activationWorker_RunWorkerCompleted);
			// 
			// registrationWorker
			// 
			this.registrationWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.registrationWorker_DoWork);
			this.registrationWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.registrationWorker_RunWorkerCompleted);
			// 
			// wizardControl
			// 
			this.wizardControl.Controls.Add(this.finishPage);
			this.wizardControl.Controls.Add(this.registerPage);
			this.wizardControl.Controls.Add(this.activatePage);
			this.wizardControl.Controls.Add(this.trialPage);
			this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wizardControl.Location = new System.Drawing.Point(0, 0);
			this.wizardControl.Name = "wizard";
			this.wizardControl.Pages.AddRange(new RG.Gui.Wizard.WizardPage[] {
																		  this.trialPage,
																		  this.activatePage,
																		  this.registerPage,
																		  this.finishPage});
			this.wizardControl.Size = new System.Drawing.Size(514, 372);
			this.wizardControl.TabIndex = 0;
			this.wizardControl.Load += new System.EventHandler(this.wizard_Load);
			// 
			// trialPage
			// 
			this.trialPage.Controls.Add(this.trialInfoLabel);
			this.trialPage.Controls.Add(this.trialGroupBox);
			this.trialPage.Controls.Add(this.trialHeader);
			this.trialPage.Controls.Add(this.chooseOptionLabel);
			this.trialPage.Controls.Add(this.activateNowRadio);
			this.trialPage.Controls.Add(this.continueTrialRadio);
			this.trialPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trialPage.IsFinishPage = false;
			this.trialPage.Location = new System.Drawing.Point(0, 0);
			this.trialPage.Name = "wizardPageTrial";
			this.trialPage.Size = new System.Drawing.Size(514, 324);
			this.trialPage.TabIndex = 1;
			this.trialPage.CloseFromNext += new RG.Gui.Wizard.PageEventHandler(this.wizardPageTrial_CloseFromNext);
			// 
			// trialInfoLabel
			// 
			this.trialInfoLabel.Location = new System.Drawing.Point(12, 76);
			this.trialInfoLabel.Name = "lblTrialInfo";
			this.trialInfoLabel.Size = new System.Drawing.Size(490, 35);
			this.trialInfoLabel.TabIndex = 11;
			this.trialInfoLabel.Text = "This software will expire after a period of time. After that time you will need t" +
				"o purchase a full version of the product to gain access to all of its features.";
			// 
			// trialGroupBox
			// 
			this.trialGroupBox.Controls.Add(this.daysLeftProgress);
			this.trialGroupBox.Controls.Add(this.maxDaysLabel);
			this.trialGroupBox.Controls.Add(this.minDaysLabel);
			this.trialGroupBox.Controls.Add(this.remainingDaysLabel);
			this.trialGroupBox.Location = new System.Drawing.Point(12, 108);
			this.trialGroupBox.Name = "groupBox1";
			this.trialGroupBox.Size = new System.Drawing.Size(490, 95);
			this.trialGroupBox.TabIndex = 9;
			this.trialGroupBox.TabStop = false;
			// 
			// daysLeftProgress
			// 
			this.daysLeftProgress.Location = new System.Drawing.Point(64, 61);
			this.daysLeftProgress.Name = "pbDaysLeft";
			this.daysLeftProgress.Size = new System.Drawing.Size(360, 20);
			this.daysLeftProgress.TabIndex = 7;
			// 
			// maxDaysLabel
			// 
			this.maxDaysLabel.Location = new System.Drawing.Point(368, 45);
			this.maxDaysLabel.Name = "lblTrialDaysMaximum";
			this.maxDaysLabel.Size = new System.Drawing.Size(59, 13);
			this.maxDaysLabel.TabIndex = 6;
			this.maxDaysLabel.Text = "30";
			this.maxDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// minDaysLabel
			// 
			this.minDaysLabel.Location = new System.Drawing.Point(61, 45);
			this.minDaysLabel.Name = "lblTrialDaysMinimum";
			this.minDaysLabel.Size = new System.Drawing.Size(123, 13);
			this.minDaysLabel.TabIndex = 5;
			this.minDaysLabel.Text = "0 days left";
			// 
			// remainingDaysLabel
			// 
			this.remainingDaysLabel.AutoSize = true;
			this.remainingDaysLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.remainingDaysLabel.Location = new System.Drawing.Point(12, 17);
			this.remainingDaysLabel.Name = "lblRemaingTrialDays";
			this.remainingDaysLabel.Size = new System.Drawing.Size(12, 13);
			this.remainingDaysLabel.TabIndex = 4;
			this.remainingDaysLabel.Text = "?";
			// 
			// trialHeader
			// 
			this.trialHeader.BackColor = System.Drawing.SystemColors.Control;
			this.trialHeader.CausesValidation = false;
			this.trialHeader.Description = "Activation Wizard";
			this.trialHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.trialHeader.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.trialHeader.Image = ((System.Drawing.Image)(resources.GetObject("header1.Image")));
			this.trialHeader.Location = new System.Drawing.Point(0, 0);
			this.trialHeader.Name = "header1";
			this.trialHeader.Size = new System.Drawing.Size(514, 64);
			this.trialHeader.TabIndex = 8;
			this.trialHeader.Title = "";
			// 
			// chooseOptionLabel
			// 
			this.chooseOptionLabel.AutoSize = true;
			this.chooseOptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chooseOptionLabel.Location = new System.Drawing.Point(12, 218);
			this.chooseOptionLabel.Name = "lblChooseOptionTrial";
			this.chooseOptionLabel.Size = new System.Drawing.Size(107, 13);
			this.chooseOptionLabel.TabIndex = 6;
			this.chooseOptionLabel.Text = "Choose an option:";
			// 
			// activateNowRadio
			// 
			this.activateNowRadio.AutoSize = true;
			this.activateNowRadio.Location = new System.Drawing.Point(24, 266);
			this.activateNowRadio.Name = "rbActivateNow";
			this.activateNowRadio.Size = new System.Drawing.Size(65, 17);
			this.activateNowRadio.TabIndex = 5;
			this.activateNowRadio.Text = "Activate";
			this.activateNowRadio.UseVisualStyleBackColor = true;
			// 
			// continueTrialRadio
			// 
			this.continueTrialRadio.AutoSize = true;
			this.continueTrialRadio.Checked = true;
			this.continueTrialRadio.Location = new System.Drawing.Point(24, 243);
			this.continueTrialRadio.Name = "rbContinueTrial";
			this.continueTrialRadio.Size = new System.Drawing.Size(91, 17);
			this.continueTrialRadio.TabIndex = 4;
			this.continueTrialRadio.TabStop = true;
			this.continueTrialRadio.Text = "Continue Trial";
			this.continueTrialRadio.UseVisualStyleBackColor = true;
			// 
			// finishPage
			// 
			this.finishPage.Controls.Add(this.progressLabel);
			this.finishPage.Controls.Add(this.supportLabel);
			this.finishPage.Controls.Add(this.errorLabel);
			this.finishPage.Controls.Add(this.resultLabel);
			this.finishPage.Controls.Add(this.finishHeader);
			this.finishPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.finishPage.IsFinishPage = true;
			this.finishPage.Location = new System.Drawing.Point(0, 0);
			this.finishPage.Name = "wizardPageFinish";
			this.finishPage.Size = new System.Drawing.Size(514, 324);
			this.finishPage.TabIndex = 4;
			this.finishPage.CloseFromBack += new RG.Gui.Wizard.PageEventHandler(this.wizardPageFinish_CloseFromBack);
			this.finishPage.ShowFromNext += new System.EventHandler(this.wizardPageFinish_ShowFromNext);
			// 
			// progressLabel
			// 
			this.progressLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.progressLabel.Location = new System.Drawing.Point(12, 167);
			this.progressLabel.Name = "lblActivationProgress";
			this.progressLabel.Size = new System.Drawing.Size(490, 26);
			this.progressLabel.TabIndex = 13;
			this.progressLabel.Text = "Activating, please wait...";
			this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// supportLabel
			// 
			this.supportLabel.Location = new System.Drawing.Point(12, 286);
			this.supportLabel.Name = "lblSupport";
			this.supportLabel.Size = new System.Drawing.Size(490, 26);
			this.supportLabel.TabIndex = 12;
			this.supportLabel.Text = "For technical assistance please contact support@vendor.example";
			this.supportLabel.Visible = false;
			// 
			// errorLabel
			// 
			this.errorLabel.Location = new System.Drawing.Point(12, 106);
			this.errorLabel.Name = "lblError";
			this.errorLabel.Size = new System.Drawing.Size(490, 26);
			this.errorLabel.TabIndex = 11;
			this.errorLabel.Text = "?";
			this.errorLabel.Visible = false;
			// 
			// resultLabel
			// 
			this.resultLabel.Location = new System.Drawing.Point(12, 80);
			this.resultLabel.Name = "lblResult";
			this.resultLabel.Size = new System.Drawing.Size(490, 26);
			this.resultLabel.TabIndex = 10;
			this.resultLabel.Text = "?";
			this.resultLabel.Visible = false;
			// 
			// finishHeader
			// 
			this.finishHeader.BackColor = System.Drawing.SystemColors.Control;
			this.finishHeader.CausesValidation = false;
			this.finishHeader.Description = "Activation Wizard";
			this.finishHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.finishHeader.Image = ((System.Drawing.Image)(resources.GetObject("header4.Image")));
			this.finishHeader.Location = new System.Drawing.Point(0, 0);
			this.finishHeader.Name = "header4";
			this.finishHeader.Size = new System.Drawing.Size(514, 64);
			this.finishHeader.TabIndex = 0;
			this.finishHeader.Title = "";
			// 
			// registerPage
			// 
			this.registerPage.Controls.Add(this.registerValidationLabel);
			this.registerPage.Controls.Add(this.registerGroup);
			this.registerPage.Controls.Add(this.requiredNoteLabel);
			this.registerPage.Controls.Add(this.registrationInfoLabel);
			this.registerPage.Controls.Add(this.registerHeader);
			this.registerPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.registerPage.IsFinishPage = false;
			this.registerPage.Location = new System.Drawing.Point(0, 0);
			this.registerPage.Name = "wizardPageRegister";
			this.registerPage.Size = new System.Drawing.Size(514, 324);
			this.registerPage.TabIndex = 3;
			this.registerPage.CloseFromNext += new RG.Gui.Wizard.PageEventHandler(this.wizardPageRegister_CloseFromNext);
			// 
			// registerValidationLabel
			// 
			this.registerValidationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.registerValidationLabel.Location = new System.Drawing.Point(12, 258);
			this.registerValidationLabel.Name = "lblValidationReg";
			this.registerValidationLabel.Size = new System.Drawing.Size(487, 26);
			this.registerValidationLabel.TabIndex = 27;
			this.registerValidationLabel.Visible = false;
			// 
			// registerGroup
			// 
			this.registerGroup.Controls.Add(this.emailRequiredMark);
			this.registerGroup.Controls.Add(this.lastNameRequiredMark);
			this.registerGroup.Controls.Add(this.firstNameRequiredMark);
			this.registerGroup.Controls.Add(this.emailTextBox);
			this.registerGroup.Controls.Add(this.organizationTextBox);
			this.registerGroup.Controls.Add(this.lastNameTextBox);
			this.registerGroup.Controls.Add(this.firstNameTextBox);
			this.registerGroup.Controls.Add(this.emailLabel);
			this.registerGroup.Controls.Add(this.organizationLabel);
			this.registerGroup.Controls.Add(this.lastNameLabel);
			this.registerGroup.Controls.Add(this.firstNameLabel);
			this.registerGroup.Location = new System.Drawing.Point(12, 103);
			this.registerGroup.Name = "groupBox3";
			this.registerGroup.Size = new System.Drawing.Size(487, 150);
			this.registerGroup.TabIndex = 15;
			this.registerGroup.TabStop = false;
			// 
			// emailRequiredMark
			// 
			this.emailRequiredMark.AutoSize = true;
			this.emailRequiredMark.Location = new System.Drawing.Point(306, 112);
			this.emailRequiredMark.Name = "label4";
			this.emailRequiredMark.Size = new System.Drawing.Size(13, 13);
			this.emailRequiredMark.TabIndex = 25;
			this.emailRequiredMark.Text = "*";
			// 
			// lastNameRequiredMark
			// 
			this.lastNameRequiredMark.AutoSize = true;
			this.lastNameRequiredMark.Location = new System.Drawing.Point(306, 57);
			this.lastNameRequiredMark.Name = "label3";
			this.lastNameRequiredMark.Size = new System.Drawing.Size(13, 13);
			this.lastNameRequiredMark.TabIndex = 24;
			this.lastNameRequiredMark.Text = "*";
			// 
			// firstNameRequiredMark
			// 
			this.firstNameRequiredMark.AutoSize = true;
			this.firstNameRequiredMark.Location = new System.Drawing.Point(306, 30);
			this.firstNameRequiredMark.Name = "label2";
			this.firstNameRequiredMark.Size = new System.Drawing.Size(13, 13);
			this.firstNameRequiredMark.TabIndex = 23;
			this.firstNameRequiredMark.Text = "*";
			// 
			// emailTextBox
			// 
			this.emailTextBox.Location = new System.Drawing.Point(100, 109);
			this.emailTextBox.MaxLength = 40;
			this.emailTextBox.Name = "txtEmail";
			this.emailTextBox.Size = new System.Drawing.Size(200, 21);
			this.emailTextBox.TabIndex = 22;
			// 
			// organizationTextBox
			// 
			this.organizationTextBox.Location = new System.Drawing.Point(100, 82);
			this.organizationTextBox.MaxLength = 50;
			this.organizationTextBox.Name = "txtOrganization";
			this.organizationTextBox.Size = new System.Drawing.Size(311, 21);
			this.organizationTextBox.TabIndex = 21;
			// 
			// lastNameTextBox
			// 
			this.lastNameTextBox.Location = new System.Drawing.Point(100, 54);
			this.lastNameTextBox.MaxLength = 50;
			this.lastNameTextBox.Name = "txtLastName";
			this.lastNameTextBox.Size = new System.Drawing.Size(200, 21);
			this.lastNameTextBox.TabIndex = 20;
			// 
			// firstNameTextBox
			// 
			this.firstNameTextBox.Location = new System.Drawing.Point(100, 27);
			this.firstNameTextBox.MaxLength = 50;
			this.firstNameTextBox.Name = "txtFirstName";
			this.firstNameTextBox.Size = new System.Drawing.Size(200, 21);
			this.firstNameTextBox.TabIndex = 19;
			// 
			// emailLabel
			// 
			this.emailLabel.AutoSize = true;
			this.emailLabel.Location = new System.Drawing.Point(12, 112);
			this.emailLabel.Name = "lblEmail";
			this.emailLabel.Size = new System.Drawing.Size(31, 13);
			this.emailLabel.TabIndex = 18;
			this.emailLabel.Text = "Email";
			// 
			// organizationLabel
			// 
			this.organizationLabel.AutoSize = true;
			this.organizationLabel.Location = new System.Drawing.Point(12, 85);
			this.organizationLabel.Name = "lblOrganization";
			this.organizationLabel.Size = new System.Drawing.Size(68, 13);
			this.organizationLabel.TabIndex = 17;
			this.organizationLabel.Text = "Organization";
			// 
			// lastNameLabel
			// 
			this.lastNameLabel.AutoSize = true;
			this.lastNameLabel.Location = new System.Drawing.Point(12, 57);
			this.lastNameLabel.Name = "lblLastName";
			this.lastNameLabel.Size = new System.Drawing.Size(57, 13);
			this.lastNameLabel.TabIndex = 16;
			this.lastNameLabel.Text = "Last Name";
			// 
			// firstNameLabel
			// 
			this.firstNameLabel.AutoSize = true;
			this.firstNameLabel.Location = new System.Drawing.Point(12, 30);
			this.firstNameLabel.Name = "lblFirstName";
			this.firstNameLabel.Size = new System.Drawing.Size(58, 13);
			this.firstNameLabel.TabIndex = 15;
			this.firstNameLabel.Text = "First Name";
			// 
			// requiredNoteLabel
			// 
			this.requiredNoteLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.requiredNoteLabel.Location = new System.Drawing.Point(12, 298);
			this.requiredNoteLabel.Name = "label5";
			this.requiredNoteLabel.Size = new System.Drawing.Size(487, 26);
			this.requiredNoteLabel.TabIndex = 13;
			this.requiredNoteLabel.Text = "All fields marked with * are required.";
			// 
			// registrationInfoLabel
			// 
			this.registrationInfoLabel.Location = new System.Drawing.Point(12, 81);
			this.registrationInfoLabel.Name = "lblRegistrationInfo";
			this.registrationInfoLabel.Size = new System.Drawing.Size(490, 26);
			this.registrationInfoLabel.TabIndex = 9;
			this.registrationInfoLabel.Text = "Please complete the following form to finish the activation process.";
			// 
			// registerHeader
			// 
			this.registerHeader.BackColor = System.Drawing.SystemColors.Control;
			this.registerHeader.CausesValidation = false;
			this.registerHeader.Description = "Activation Wizard";
			this.registerHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.registerHeader.Image = ((System.Drawing.Image)(resources.GetObject("header3.Image")));
			this.registerHeader.Location = new System.Drawing.Point(0, 0);
			this.registerHeader.Name = "header3";
			this.registerHeader.Size = new System.Drawing.Size(514, 64);
			this.registerHeader.TabIndex = 0;
			this.registerHeader.Title = "";
			// 
			// activatePage
			// 
			this.activatePage.Controls.Add(this.activationKeyGroup);
			this.activatePage.Controls.Add(this.validatingLabel);
			this.activatePage.Controls.Add(this.purchaseLinkLabel);
			this.activatePage.Controls.Add(this.enterKeyLabel);
			this.activatePage.Controls.Add(this.activateHeader);
			this.activatePage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.activatePage.IsFinishPage = false;
			this.activatePage.Location = new System.Drawing.Point(0, 0);
			this.activatePage.Name = "wizardPageActivate";
			this.activatePage.Size = new System.Drawing.Size(514, 324);
			this.activatePage.TabIndex = 2;
			this.activatePage.CloseFromNext += new RG.Gui.Wizard.PageEventHandler(this.wizardPageActivate_CloseFromNext);
			this.activatePage.ShowFromBack += new System.EventHandler(this.wizardPageActivate_ShowFromBack);
			this.activatePage.ShowFromNext += new System.EventHandler(this.wizardPageActivate_ShowFromNext);
			// 
			// activationKeyGroup
			// 
			this.activationKeyGroup.Controls.Add(this.keyTextBox);
			this.activationKeyGroup.Controls.Add(this.activationKeyLabel);
			this.activationKeyGroup.Location = new System.Drawing.Point(12, 140);
			this.activationKeyGroup.Name = "grpActivationKey";
			this.activationKeyGroup.Size = new System.Drawing.Size(490, 71);
			this.activationKeyGroup.TabIndex = 10;
			this.activationKeyGroup.TabStop = false;
			// 
			// keyTextBox
			// 
			this.keyTextBox.Location = new System.Drawing.Point(98, 28);
			this.keyTextBox.MaxLength = 24;
			this.keyTextBox.Name = "txtActivationKey";
			this.keyTextBox.Size = new System.Drawing.Size(199, 21);
			this.keyTextBox.TabIndex = 7;
			this.keyTextBox.TextChanged += new System.EventHandler(this.txtActivationKey_TextChanged);
			// 
			// activationKeyLabel
			// 
			this.activationKeyLabel.AutoSize = true;
			this.activationKeyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.activationKeyLabel.Location = new System.Drawing.Point(12, 33);
			this.activationKeyLabel.Name = "lblActivationKey";
			this.activationKeyLabel.Size = new System.Drawing.Size(80, 13);
			this.activationKeyLabel.TabIndex = 5;
			this.activationKeyLabel.Text = "Activation Key:";
			// 
			// validatingLabel
			// 
			this.validatingLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.validatingLabel.Location = new System.Drawing.Point(12, 222);
			this.validatingLabel.Name = "lblValidateAccount";
			this.validatingLabel.Size = new System.Drawing.Size(490, 62);
			this.validatingLabel.TabIndex = 9;
			// 
			// purchaseLinkLabel
			// 
			this.purchaseLinkLabel.ActiveLinkColor = System.Drawing.Color.RoyalBlue;
			this.purchaseLinkLabel.AutoSize = true;
			this.purchaseLinkLabel.LinkColor = System.Drawing.Color.RoyalBlue;
			this.purchaseLinkLabel.Location = new System.Drawing.Point(12, 295);
			this.purchaseLinkLabel.Name = "lkBuyActivationKey";
			this.purchaseLinkLabel.Size = new System.Drawing.Size(121, 13);
			this.purchaseLinkLabel.TabIndex = 8;
			this.purchaseLinkLabel.TabStop = true;
			this.purchaseLinkLabel.Text = "Purchase activation key";
			this.purchaseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkBuyActivationKey_LinkClicked);
			// 
			// enterKeyLabel
			// 
			this.enterKeyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.enterKeyLabel.Location = new System.Drawing.Point(12, 80);
			this.enterKeyLabel.Name = "lblEnterActivationKey";
			this.enterKeyLabel.Size = new System.Drawing.Size(502, 61);
			this.enterKeyLabel.TabIndex = 1;
			this.enterKeyLabel.Text = resources.GetString("lblEnterActivationKey.Text");
			// 
			// activateHeader
			// 
			this.activateHeader.BackColor = System.Drawing.SystemColors.Control;
			this.activateHeader.CausesValidation = false;
			this.activateHeader.Description = "Activation Wizard";
			this.activateHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.activateHeader.Image = ((System.Drawing.Image)(resources.GetObject("header2.Image")));
			this.activateHeader.Location = new System.Drawing.Point(0, 0);
			this.activateHeader.Name = "header2";
			this.activateHeader.Size = new System.Drawing.Size(514, 64);
			this.activateHeader.TabIndex = 0;
			this.activateHeader.Title = "";
			// 
			// ActivationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(514, 372);
			this.Controls.Add(this.wizardControl);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ActivationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.ActivationForm_Load);
			this.wizardControl.ResumeLayout(false);
			this.trialPage.ResumeLayout(false);
			this.trialPage.PerformLayout();
			this.trialGroupBox.ResumeLayout(false);
			this.trialGroupBox.PerformLayout();
			this.finishPage.ResumeLayout(false);
			this.registerPage.ResumeLayout(false);
			this.registerGroup.ResumeLayout(false);
			this.registerGroup.PerformLayout();
			this.activatePage.ResumeLayout(false);
			this.activatePage.PerformLayout();
			this.activationKeyGroup.ResumeLayout(false);
			this.activationKeyGroup.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void ActivationForm_Load(object sender, System.EventArgs e)
		{			
			this.Text = this.productName + " - Activation Wizard";
			this.trialHeader.Title = this.activateHeader.Title = this.registerHeader.Title = this.finishHeader.Title = this.productName;
			// In trial mode the bar spans 0 to trialTotalDays with DaysLeft as its value; for
			// example, 30 total and 12 left fills the bar 12/30 and shows "12 day(s) remaining in
			// trial."
			if(this.licenseChecker.IsTrial)
			{
				this.remainingDaysLabel.Text = String.Format("{0} day(s) remaining in trial.", this.licenseChecker.DaysLeft);
				this.maxDaysLabel.Text = this.trialTotalDays.ToString();
				this.daysLeftProgress.Minimum = 0;
				this.daysLeftProgress.Maximum = this.trialTotalDays;
				this.daysLeftProgress.Value = this.licenseChecker.DaysLeft;
				// With no days left, Activate is preselected and the Continue Trial option is
				// greyed out.
				if(this.licenseChecker.DaysLeft == 0)
				{
					this.continueTrialRadio.Checked = false;
					this.activateNowRadio.Checked = true;
					this.continueTrialRadio.Enabled = false;
				}
			}
			else
			{
				// Outside trial mode the text always reports 0 days and the user is forced onto
				// the Activate option.
				this.remainingDaysLabel.Text = String.Format("{0} day(s) remaining in trial.", 0);
				this.maxDaysLabel.Text = this.trialTotalDays.ToString();
				this.daysLeftProgress.Minimum = 0;
				this.daysLeftProgress.Maximum = this.trialTotalDays;
				this.daysLeftProgress.Value = this.licenseChecker.DaysLeft;
				this.continueTrialRadio.Checked = false;
				this.activateNowRadio.Checked = true;
				this.continueTrialRadio.Enabled = false;

			}
		}

		private bool ValidateEmailAddress(string emailAddress)
		{
			string regExpr = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regExpr);
			if(re.IsMatch(emailAddress))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void wizard_Load(object sender, System.EventArgs e)
		{
			// Runs when the wizard control loads and moves straight past the trial page.
			if(this.skipTrial == true)
			{
				this.wizardControl.NextTo(this.activatePage);
			}
		}

		private void wizardPageTrial_CloseFromNext(object sender, RG.Gui.Wizard.PageEventArgs e)
		{
			// With Activate checked the handler does nothing, so the wizard moves on to the key
			// page; Continue Trial instead ends the dialog with OK.
			if(this.continueTrialRadio.Checked == true)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void wizardPageActivate_ShowFromNext(object sender, System.EventArgs e)
		{
			// Next is enabled only while the key text box reports a valid key;
			// txtActivationKey_TextChanged keeps this in step as the user types.
			this.wizardControl.BackEnabled = !this.skipTrial;
			this.wizardControl.NextEnabled = this.keyTextBox.ValidActivationKey;
		}

		private void wizardPageActivate_ShowFromBack(object sender, System.EventArgs e)
		{
			this.wizardControl.BackEnabled = !this.skipTrial;
			this.wizardControl.NextEnabled = this.keyTextBox.ValidActivationKey;
		}

		private void txtActivationKey_TextChanged(object sender, System.EventArgs e)
		{
			this.wizardControl.NextEnabled = this.keyTextBox.ValidActivationKey;
		}

		private void lkBuyActivationKey_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Any exception from opening the purchase URL is swallowed so the wizard stays open.
			try
			{
				System.Diagnostics.Process.Start( this.purchaseUrl );
			}
			catch
			{}	
		}

		private void wizardPageActivate_CloseFromNext(object sender, RG.Gui.Wizard.PageEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			this.validatingLabel.Visible = true;
			this.validatingLabel.Text = "Validating the activation key, please wait...";
			// The lookup below blocks the UI thread, so the wait cursor is set and the label is
			// painted first.
			this.Refresh();
			Info.Account acc = new RG.Licensing.Info.Account();
			Info.GetAccountInfoRes res = null;
			try
			{
				// An exception from the lookup leaves res null, which is reported below as a
				// connection failure.
				res = acc.GetAccountInfo(this.keyTextBox.Text);
			}
			catch
			{
	
			}
			if(res != null)
			{
				if(res.ErrorCode != 0)
				{
					string message = string.Empty;
					// Error code 101 gets a fixed not-found message, and any other nonzero code
					// shows the server's own message; pointing e.Page at the key page keeps the
					// user there.
					if(res.ErrorCode == 101)
					{
						message = "Activation key not found. Please insert a valid activation key and press Next to continue.";
					}
					else
					{
						message = res.ErrorMessage;
					}
					this.validatingLabel.Text = message;
					this.validatingLabel.Visible = true;
					e.Page = this.activatePage;					
					this.accountRegistered = false;					
				}
				else
				{
					this.validatingLabel.Visible = false;
					String firstName = res.FirstName.Trim();
					// A first name on file counts as an already registered account, so the
					// registration form is skipped.
					if(firstName != string.Empty)
					{
						e.Page = this.finishPage;			
						this.accountRegistered = true;
					}
					else
					{
						e.Page = this.registerPage;			
						this.accountRegistered = false;
					}
				}	
			}
			else
			{
				// Next is re-enabled so the user can retry with the same key.
				this.validatingLabel.Text = "Cannot connect to the activation server. Please check your internet connection and try again.";
				this.validatingLabel.Visible = true;
				this.wizardControl.NextEnabled = true;
				e.Page = this.activatePage;
			}
			Cursor.Current = Cursors.Default;
		}

		private void wizardPageRegister_CloseFromNext(object sender, RG.Gui.Wizard.PageEventArgs e)
		{
			// Fields are checked in this order: first name, last name, email, then email format.
			// The first failure shows its message, keeps the wizard on this page and focuses the
			// field. When all checks pass, e.Page is left alone and the wizard moves on as usual.
			if(this.firstNameTextBox.Text.Trim().Length == 0)
			{
				this.registerValidationLabel.Text = "Please enter your first name.";
				this.registerValidationLabel.Visible = true;
				e.Page = this.registerPage;
				this.firstNameTextBox.Focus();
				return;
			}
			if(this.lastNameTextBox.Text.Trim().Length == 0)
			{
				this.registerValidationLabel.Text = "Please enter your last name.";
				this.registerValidationLabel.Visible = true;
				e.Page = this.registerPage;
				this.lastNameTextBox.Focus();
				return;
			}
			if(this.emailTextBox.Text.Trim().Length == 0)
			{
				this.registerValidationLabel.Text = "Please enter your email address.";
				this.registerValidationLabel.Visible = true;
				e.Page = this.registerPage;
				this.emailTextBox.Focus();
				return;
			}
			if(!this.ValidateEmailAddress(this.emailTextBox.Text.Trim()))
			{
				this.registerValidationLabel.Text = "The provided email address does not appear to be valid.";
				this.registerValidationLabel.Visible = true;
				e.Page = this.registerPage;	
				this.emailTextBox.Focus();
				return;
			}
		}

		private void wizardPageFinish_ShowFromNext(object sender, System.EventArgs e)
		{						
			// All buttons are disabled while a worker runs, and the completion handlers re-enable
			// them according to the outcome.
			this.errorLabel.Visible = false;
			this.resultLabel.Visible = false;
			this.supportLabel.Visible = false;
			this.wizardControl.BackEnabled = false;
			this.wizardControl.CancelEnabled = false;
			this.wizardControl.NextEnabled = false;
			// accountRegistered decides whether registration must run before activation.
			if(this.accountRegistered)
			{
				this.activationWorker.RunWorkerAsync();
			}
			else
			{
				this.registrationWorker.RunWorkerAsync();
			}			
		}

		private void wizardPageFinish_CloseFromBack(object sender, RG.Gui.Wizard.PageEventArgs e)
		{
			this.validatingLabel.Visible = false;
			// Back from the finish page always returns to the key page, even when the registration
			// form was used, and hides the old validation message.
			e.Page = this.activatePage;
		}

		private void registrationWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			Info.Account acc = new RG.Licensing.Info.Account();
			Info.UpdateAccountInfoRes res = null;
			try
			{
				// The trimmed form values are sent with the key, and the seven trailing arguments
				// are always empty strings.
				res = acc.UpdateAccountInfo(keyTextBox.Text, firstNameTextBox.Text.Trim(), lastNameTextBox.Text.Trim(), organizationTextBox.Text.Trim(), 
					emailTextBox.Text.Trim(), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
			}
			catch
			{
				
			}
			// The result is null when UpdateAccountInfo threw, and the completion handler treats
			// that as a server failure.
			e.Result = res;
		}

		private void registrationWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			Info.UpdateAccountInfoRes res = (Info.UpdateAccountInfoRes)e.Result;
			if(res != null)
			{
				if(res.ErrorCode != 0)
				{
					this.progressLabel.Visible = false;
					this.resultLabel.Visible = true;
					this.resultLabel.Text = "The activation process has failed.";
					this.errorLabel.Text = res.ErrorMessage;
					this.errorLabel.Visible = true;
					this.supportLabel.Visible = true;
					this.wizardControl.BackEnabled = true;
					this.wizardControl.NextEnabled = false;
				}
				else
				{
					// Registration succeeded, so activation runs next and its completion handler
					// reports the final result; the finish page stays in its waiting state
					// meanwhile.
					this.activationWorker.RunWorkerAsync();					
				}
			}
			else
			{
				this.progressLabel.Visible = false;
				this.resultLabel.Visible = true;
				this.resultLabel.Text = "The activation process has failed.";
				this.errorLabel.Text = "Error message: Cannot get account information from server.";
				this.errorLabel.Visible = true;
				this.supportLabel.Visible = true;
				this.wizardControl.BackEnabled = true;
				this.wizardControl.NextEnabled = false;
				this.wizardControl.CancelEnabled = true;
			}				
		}

		private void activationWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// The activator is created outside the try, so the completion handler receives it even
			// when ActivateOnline throws and reads its Result and Message.
			StandAloneActivator sa = new StandAloneActivator(this.keyId, this.productName, this.programId, this.initialLicenseKey);
			try
			{
				sa.ActivateOnline(this.keyTextBox.Text);				
			}
			catch
			{
				
			}
			e.Result = sa;
		}

		private void activationWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			StandAloneActivator sa = (StandAloneActivator)e.Result;
			if(sa != null)
			{
				// On success only Next stays enabled, so the wizard can finish; on failure Back
				// and Cancel come back so the user can return to the key page or quit.
				if(sa.Result)
				{
					this.progressLabel.Visible = true;
					this.progressLabel.Text = "Activation Successful";
					this.resultLabel.Visible = true;
					this.resultLabel.Text = "Your software is now activated on this computer.";
					this.errorLabel.Visible = false;
					this.supportLabel.Visible = false;
					this.wizardControl.BackEnabled = false;
					this.wizardControl.CancelEnabled = false;
					this.wizardControl.NextEnabled = true;					
				}
				else
				{
					this.progressLabel.Visible = false;
					this.resultLabel.Visible = true;
					this.resultLabel.Text = "The activation process has failed.";
					this.errorLabel.Text = sa.Message;
					this.errorLabel.Visible = true;
					this.supportLabel.Visible = true;
					this.wizardControl.BackEnabled = true;
					this.wizardControl.CancelEnabled = true;
					this.wizardControl.NextEnabled = false;
				}
			}
			else
			{
				this.progressLabel.Visible = false;
				this.resultLabel.Visible = true;
				this.resultLabel.Text = "The activation process has failed.";
				this.errorLabel.Text = "Could not create the activator object.";
				this.errorLabel.Visible = true;
				this.supportLabel.Visible = true;
			}
		}
	}
}
