using System.Reflection;

[assembly: AssemblyVersion("3.5.0.1")]
