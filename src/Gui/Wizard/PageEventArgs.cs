using System;

namespace RG.Gui.Wizard
{
	/// <summary>
	/// Arguments of a page's CloseFromNext and CloseFromBack events: the page the wizard goes to next.
	/// A handler may change it, to skip a page or to stay on the same one.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
		internal WizardPage page;

		public PageEventArgs(WizardPage page)
		{
			this.page = page;
		}

		public WizardPage Page
		{
			get { return page; }
			set { page = value; }
		}
	}
}
