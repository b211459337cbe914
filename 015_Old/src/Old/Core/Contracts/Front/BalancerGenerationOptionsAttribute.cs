/*
 * Attribute for methods or interfaces that only holds settable flags, named for generation and
 * diagnostics, plus a diagnostics type value; it does no work itself.
 */
using System;

namespace jalneLio.Service.Contracts.Front
{
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Interface)]
	public sealed class BalancerGenerationOptionsAttribute : Attribute
	{
		public bool IgnoreOnGeneration { get; set; }
		public bool GenerateEmpty { get; set; }
		public bool GeneratePartial { get; set; }
		public OrganizationDiagnosticsType NeedsDiagnostics { get; set; }
		public bool DiagnoseOnlySuccessful { get; set; }
	}
}
