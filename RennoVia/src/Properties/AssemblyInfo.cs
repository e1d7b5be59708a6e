using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("RennoVia")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("RennoVia")]
[assembly: AssemblyCopyright("Copyright ©  2011")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("5.20.0.0")]
[assembly: AssemblyFileVersion("5.20.0.0")]
