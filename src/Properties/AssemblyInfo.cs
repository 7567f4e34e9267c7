using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Password")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("PasswordTests")]
