using System;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: ComVisible(false)]
[assembly: Guid("201bc4ff-d813-4738-9e53-af2dd570ed12")]
[assembly: AssemblyVersion("1.2.0.0")]
[assembly: AssemblyDelaySign(false)]
[assembly: ImportedFromTypeLib("PAdecp")]
