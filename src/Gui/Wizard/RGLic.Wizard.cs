namespace RG.Gui.Wizard
{
	#region PageEventHandler

	/// <summary>
	/// Handle page events.
	/// </summary>
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	#endregion
}
