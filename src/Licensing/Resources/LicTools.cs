/*
 * Provides two internal helpers for the licensing assembly: a resource lookup class that builds
 * its ResourceManager on first use, and an application settings class that exposes one configured
 * web service address. Both hand out shared static instances, so every caller in the process sees
 * the same manager and the same settings object.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;

namespace Licensing.Resources
{
#pragma warning disable 1591

	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class LocalizedStrings
	{

		internal static global::System.Resources.ResourceManager resourceManager;

		internal static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal LocalizedStrings()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is built only on the first read and reused on every later read.
				if (object.ReferenceEquals(resourceManager, null))
				{
					// Resources are looked up under this base name in the assembly that contains
					// LocalizedStrings.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RG.Licensing.T.U", typeof(LocalizedStrings).Assembly);
					resourceManager = temp;
				}
				return resourceManager;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
	internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase
	{

		public AppSettings()
		{
		}

		/// <summary>
		/// Every caller shares the wrapper returned by ApplicationSettingsBase.Synchronized, so
		/// settings reads pass through one synchronized object instead of separate copies.
		/// </summary>
		internal static AppSettings instance = ((AppSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings())));

		public static AppSettings Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Application-scoped settings are read-only at runtime, which is why there is no setter.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("http://licensing.example/licensing/Account.asmx")]
		public string WebServiceUrl
		{
			get
			{
				// Reads the configured value, or the DefaultSettingValue above when the
				// configuration does not supply one; the cast assumes the stored value is a
				// string.
				return ((string)(this["WebServiceUrl"]));
			}
		}
	}

#pragma warning restore 1591
}
