/*
 * Builds a three-page wizard on a form and records each page event and the load event in order. It
 * then checks how Next, Back, NextTo, Finish and Cancel move between pages and close the form.
 * xunit makes a new instance for each test, so each starts from fresh pages and an empty list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RG.Gui.Wizard;
using Xunit;

namespace RG.Licensing.Tests
{
	public class WizardTests
	{
		internal Form form = new Form();
		internal Wizard wizard = new Wizard();
		internal WizardPage first = new WizardPage();
		internal WizardPage second = new WizardPage();
		internal WizardPage last = new WizardPage();
		internal List<string> events = new List<string>();

		public WizardTests()
		{
			last.IsFinishPage = true;
			foreach (WizardPage page in new[] { first, second, last })
			{
				// Each handler records the event kind and the name of the page that raised it.
				WizardPage p = page;
				wizard.Controls.Add(p);
				p.CloseFromNext += (s, e) => events.Add("close-next " + Name(p));
				p.CloseFromBack += (s, e) => events.Add("close-back " + Name(p));
				p.ShowFromNext += (s, e) => events.Add("show-next " + Name(p));
				p.ShowFromBack += (s, e) => events.Add("show-back " + Name(p));
			}
			// Pages go both into the child controls and into Pages, and the tests expect Next to
			// follow this order.
			wizard.Pages.AddRange(new[] { first, second, last });
			wizard.Dock = DockStyle.Fill;
			wizard.Load += (s, e) => events.Add("load " + Name(wizard.page));
			form.Controls.Add(wizard);
		}

		internal string Name(WizardPage page)
		{
			return page == first ? "first" : page == second ? "second" : page == last ? "last" : "none";
		}

		[Fact]
		public void NextAndBackWalkThePagesRaisingTheirEvents()
		{
			form.Show();
			Assert.True(first.Visible);
			Assert.False(wizard.BackEnabled);

			wizard.nextButton.PerformClick();
			Assert.Same(second, wizard.page);
			Assert.True(second.Visible);
			Assert.False(first.Visible);
			Assert.True(wizard.BackEnabled);

			wizard.backButton.PerformClick();
			Assert.Same(first, wizard.page);
			// Next closes first and shows second; Back closes second and shows first, each page
			// raising the event for the direction taken.
			Assert.Equal(new[] { "load first", "close-next first", "show-next second", "close-back second", "show-back first" }, events);
			form.Close();
		}

		[Fact]
		public void CloseFromNextMayRedirectAndFinishClosesWithOk()
		{
			// Setting e.Page in CloseFromNext sends Next to last instead of second.
			first.CloseFromNext += (s, e) => e.Page = last;
			form.Show();

			wizard.nextButton.PerformClick();
			Assert.Same(last, wizard.page);
			// last is a finish page, so Next reads Finish and, clicked there, closes the form with
			// OK.
			Assert.Equal("&Finish", wizard.nextButton.Text);

			wizard.nextButton.PerformClick();
			Assert.Equal(DialogResult.OK, form.DialogResult);
			Assert.False(form.Visible);
		}

		[Fact]
		public void NextToSkipsCloseFromNextAndCancelClosesWithCancel()
		{
			form.Show();
			wizard.NextTo(last);
			// NextTo raises only the target's ShowFromNext, not the current page's CloseFromNext.
			Assert.Equal(new[] { "load first", "show-next last" }, events);

			wizard.cancelButton.PerformClick();
			Assert.Equal(DialogResult.Cancel, form.DialogResult);
		}
	}
}
