using System;
using System.Windows.Forms;

namespace RG.Gui.Wizard
{
	/// <summary>
	/// One page of a <see cref="Wizard"/>.
	/// </summary>
	public class WizardPage : Panel
	{
		/// <summary>
		/// Gets or sets a value indicating whether Next reads Finish on this page and closes the wizard's form.
		/// </summary>
		public bool IsFinishPage { get; set; }

		public event PageEventHandler CloseFromNext;

		public event PageEventHandler CloseFromBack;

		public event EventHandler ShowFromNext;

		public event EventHandler ShowFromBack;

		internal void OnCloseFromNext(PageEventArgs e)
		{
			if (CloseFromNext != null)
				CloseFromNext(this, e);
		}

		internal void OnCloseFromBack(PageEventArgs e)
		{
			if (CloseFromBack != null)
				CloseFromBack(this, e);
		}

		internal void OnShowFromNext()
		{
			if (ShowFromNext != null)
				ShowFromNext(this, EventArgs.Empty);
		}

		internal void OnShowFromBack()
		{
			if (ShowFromBack != null)
				ShowFromBack(this, EventArgs.Empty);
		}
	}
}
