using System.Resources;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("SYLEVO-Workbench")]
[assembly: AssemblyCompany("DORVIREX")]
[assembly: AssemblyProduct("Example Media Group")]
[assembly: AssemblyCopyright("©DORVIREX 2011")]
[assembly: AssemblyVersion("1.0.6020.23076")]
