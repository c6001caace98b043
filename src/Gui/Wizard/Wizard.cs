/*
 * Steps through WizardPage panels one at a time with Back, Next and Cancel buttons on a panel
 * docked to the bottom. Showing a page hides every other listed page. Before a move, the current
 * page's CloseFromNext or CloseFromBack handlers may change the target page or set it to null to
 * stay put. After the move, the new page gets ShowFromNext or ShowFromBack. On a Finish page, Next
 * closes the hosting form with OK, and Cancel closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RG.Gui.Wizard
{
	/// <summary>
	/// Shows its pages one at a time above a row of Back, Next (Finish) and Cancel buttons.
	/// </summary>
	public class Wizard : UserControl
	{
		internal List<WizardPage> pages = new List<WizardPage>();
		internal WizardPage page;
		internal Panel buttonPanel;
		internal Button backButton;
		internal Button nextButton;
		internal Button cancelButton;

		public Wizard()
		{
			this.buttonPanel = new Panel();
			this.buttonPanel.Dock = DockStyle.Bottom;
			// The buttons sit at 262, 344 and 430 and are 75 px wide, so in this 514 px panel
			// Cancel ends 9 px from the edge. Their right anchor keeps those gaps when the panel
			// is resized.
			this.buttonPanel.Size = new Size(514, 48);
			this.buttonPanel.Paint += new PaintEventHandler(this.buttonPanel_Paint);
			this.backButton = AddButton("< &Back", 262, new EventHandler(this.backButton_Click));
			this.nextButton = AddButton("&Next >", 344, new EventHandler(this.nextButton_Click));
			this.cancelButton = AddButton("Cancel", 430, new EventHandler(this.cancelButton_Click));
			this.Controls.Add(this.buttonPanel);
		}

		public List<WizardPage> Pages
		{
			get { return pages; }
		}

		public bool NextEnabled
		{
			get { return nextButton.Enabled; }
			set { nextButton.Enabled = value; }
		}

		public bool BackEnabled
		{
			get { return backButton.Enabled; }
			set { backButton.Enabled = value; }
		}

		public bool CancelEnabled
		{
			get { return cancelButton.Enabled; }
			set { cancelButton.Enabled = value; }
		}

		/// <summary>
		/// Moves forward to the given page as Next would, without the current page's CloseFromNext.
		/// </summary>
		public void NextTo(WizardPage page)
		{
			ShowPage(page);
			page.OnShowFromNext();
		}

		protected override void OnLoad(EventArgs e)
		{
			if (pages.Count > 0)
				ShowPage(pages[0]);
			base.OnLoad(e);
		}

		internal Button AddButton(string text, int left, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Location = new Point(left, 12);
			button.Size = new Size(75, 23);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
			this.buttonPanel.Controls.Add(button);
			return button;
		}

		internal void ShowPage(WizardPage page)
		{
			this.page = page;
			foreach (WizardPage other in pages)
				other.Visible = other == page;
			page.BringToFront();
			// Back is enabled only when the page has a predecessor in the list. A page missing
			// from Pages gets an IndexOf of -1, so Back is disabled for it.
			backButton.Enabled = pages.IndexOf(page) > 0;
			nextButton.Enabled = true;
			cancelButton.Enabled = true;
			nextButton.Text = page.IsFinishPage ? "&Finish" : "&Next >";
		}

		internal WizardPage PageAt(int index)
		{
			// An out-of-range index yields null, which the click handlers treat as no move. Next
			// from the last page or Back from the first does nothing unless a handler supplies a
			// page.
			return index >= 0 && index < pages.Count ? pages[index] : null;
		}

		internal void CloseForm(DialogResult result)
		{
			Form form = FindForm();
			if (form == null)
				return;
			// Setting DialogResult before closing makes ShowDialog return this result. If the
			// wizard is not on a form, nothing happens.
			form.DialogResult = result;
			form.Close();
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			if (page.IsFinishPage)
			{
				CloseForm(DialogResult.OK);
				return;
			}
			PageEventArgs args = new PageEventArgs(PageAt(pages.IndexOf(page) + 1));
			page.OnCloseFromNext(args);
			if (args.Page != null)
				NextTo(args.Page);
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			PageEventArgs args = new PageEventArgs(PageAt(pages.IndexOf(page) - 1));
			page.OnCloseFromBack(args);
			if (args.Page == null)
				return;
			ShowPage(args.Page);
			args.Page.OnShowFromBack();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			CloseForm(DialogResult.Cancel);
		}

		private void buttonPanel_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, buttonPanel.Width, 0);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, buttonPanel.Width, 1);
		}
	}
}
