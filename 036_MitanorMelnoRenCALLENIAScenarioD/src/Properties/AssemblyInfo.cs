using System.Reflection;

// Read by Application.ProductName / CompanyName (preferences, scenario index and layout folders) and by frmAbout (copyright).
[assembly: AssemblyTitle("Paseo Scenario Designer")]
[assembly: AssemblyProduct("Paseo Scenario Designer")]
[assembly: AssemblyCompany("Mitanor")]
[assembly: AssemblyCopyright("Copyright © Mitanor")]
[assembly: AssemblyVersion("1.0.0.0")]

// The tests set the designer's shared state (Program) before they build its forms.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Paseo.Tests")]
