using System;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Test
{
    /// <summary>
	/// Cross test fixture attribute class to mark an entry test class.
	/// </summary>
    [Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CrossTestFixtureAttribute : Attribute
	{
		/// <summary>
		/// AddTestCases finds this only when it is declared on the class itself. A subclass of a
		/// fixture is not picked up unless it carries its own.
		/// </summary>
		public CrossTestFixtureAttribute() {}
	}

	/// <summary>
	/// Cross test attribute class to mark a test method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
	public class CrossTestAttribute : Attribute
	{
		/// <summary>
		/// Marker with no data. At most one is allowed per method, and an overriding method does
		/// not inherit it.
		/// </summary>
		public CrossTestAttribute() {}
	}

	/// <summary>
	/// Cross set-up attribute class to mark a initialization method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
	public class CrossSetUpAttribute : Attribute
	{
		public CrossSetUpAttribute() {}
	}

	/// <summary>
	/// Cross tear-down attribute class to mark a termination method.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
	public class CrossTearDownAttribute : Attribute
	{
		public CrossTearDownAttribute() {}
	}

	/// <summary>
	/// Cross test case start attribute class to mark a method executed before starting a test case.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
	public class CrossTestCaseStartAttribute : Attribute
	{
		public CrossTestCaseStartAttribute() {}
	}

	/// <summary>
	/// Cross test case stop attribute class to mark a method executed after ending a test case.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
	public class CrossTestCaseStopAttribute : Attribute
	{
		public CrossTestCaseStopAttribute() {}
	}
}
