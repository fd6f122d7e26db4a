using System;

/// <summary>
/// Provides information about the current compilation.
/// </summary>
/// <remarks>
/// This class is a polyfill for the `ThisAssembly` type that the MSBuild task in Nerdbank.GitVersioning generates.
/// </remarks>
[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.5.109.64445")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
	/// <summary>
	/// The commit ID of the most recent commit that touched the folder with which the assembly is associated.
	/// </summary>
	internal const string GitCommitId = "2b93a58154e2ff5182791c6a0b61255edd5c2608";

	/// <summary>
	/// The date of the most recent commit that touched the folder with which the assembly is associated.
	/// </summary>
	internal static readonly DateTime GitCommitDate = new DateTime(638004191810000000L, DateTimeKind.Utc);

	/// <summary>
	/// The configuration this assembly is compiled with.
	/// </summary>
	internal const string AssemblyConfiguration = "Release";

	/// <summary>
	/// The var part of the <see cref="AssemblyVersionAttribute"/> as emitted by Nerdbank.GitVersioning.
	/// </summary>
	internal const string AssemblyVersion = "1.24.1.11155";

	/// <summary>
	/// The var part of the <see cref="System.Reflection.AssemblyFileVersionAttribute"/> as emitted by Nerdbank.GitVersioning.
	/// </summary>
	internal const string AssemblyFileVersion = "1.24.1.11155";

	/// <summary>
	/// The var part of the <see cref="System.Reflection.AssemblyInformationalVersionAttribute"/> as emitted by Nerdbank.GitVersioning.
	/// </summary>
	internal const string AssemblyInformationalVersion = "1.24.1+2b93a58154";

	/// <summary>
	/// The containing namespace of the Main project generating this class.
	/// </summary>
	internal const string RootNamespace = "Brarovo.Front.Api.PrecheckPrintPlugin";

	/// <summary>
	/// The name of the main assembly.
	/// </summary>
	internal const string AssemblyName = "Brarovo.Front.Api.PrecheckPrintPlugin";

	/// <summary>
	/// The assembly title that was configured, or the assembly name if not.
	/// </summary>
	internal const string AssemblyTitle = "Brarovo.Front.Api.PrecheckPrintPlugin";

	/// <summary>
	/// Whether this build is marked as prerelease.
	/// </summary>
	internal const bool IsPrerelease = false;

	/// <summary>
	/// Value of PublicRelease MSBuild property.
	/// </summary>
	internal const bool IsPublicRelease = true;
}
