namespace RG.Licensing.Info
{
	#region GetAccountInfoCompletedEventHandler

	/// <summary>
	/// Represents the method that will handle the GetAccountInfoCompleted event of the account web service client.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
	public delegate void GetAccountInfoCompletedEventHandler(object sender, GetAccountInfoCompletedEventArgs e);

	#endregion

	#region UpdateAccountInfoCompletedEventHandler

	/// <summary>
	/// Represents the method that will handle the UpdateAccountInfoCompleted event of the account web service client.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
	public delegate void UpdateAccountInfoCompletedEventHandler(object sender, UpdateAccountInfoCompletedEventArgs e);

	#endregion
}
